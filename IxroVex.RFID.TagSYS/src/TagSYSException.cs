namespace IxroVex.RFID.TagSYS
{
    using System;

    [CLSCompliant(true)]
    public class TagSYSException : Exception
    {
        readonly int _status;
        readonly byte _cmdstatus;

        /// <summary>
        /// Constructor, used internally by the API, not usually used by applications.
        /// </summary>
        public TagSYSException(int Status, byte CmdStatus, string Message)
            : base(Message)
        {
            _status = Status;
            _cmdstatus = CmdStatus;
        }

        public int Status { get { return _status; } }

        /// <summary>
        /// This is the error code that containes the information you will need from an exception.
        /// </summary>
        public byte CmdStatus { get { return _cmdstatus; } }
    }
}
