/*
 * Wraps a DateTimePicker that shows day, month, year, hours and minutes with up-down arrows,
 * starting at the given value.
 */
using System;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm
{
    public partial class DateTimeCalendar : UserControl
    {
        public DateTime Date { get; private set; }

        public DateTimeCalendar(DateTime value)
        {
            InitializeComponent();
            this.dateTimePicker1.Value = value;
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy - HH:mm";
            this.dateTimePicker1.ShowUpDown = true;
            // Date starts at the picker value and follows it through ValueChanged, so it is set
            // whenever the picker value changes.
            this.dateTimePicker1.ValueChanged +=
            delegate(object source, EventArgs e)
            {
                this.Date = this.dateTimePicker1.Value;
            };
            this.Date = this.dateTimePicker1.Value;
        }
    }
}
