using System;

namespace Talbezo.Adonis.Saisie.Tests
{
    /// <summary>
    /// exception lors d'un test
    /// </summary>
    public class TestException : System.Exception
    {
        public TestException(string msg) : base(msg)
        {
        }
    }
}
