// Stand-in for the marker attribute of the modelling tool that generated the business model (Talbezo.Adonis.ModeleMetier):
// it only carries the id of the model element it marks.
using System;

namespace Softeam.CSharp
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class objingidAttribute : Attribute
    {
        public objingidAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }
}
