using System;

namespace Talbezo.Adonis.Variables
{
    /// <summary>
    /// Une variable ou un test modifié sur le terrain, et la façon dont il a changé
    /// </summary>
    /// <typeparam name="T">Variable ou Test</typeparam>
    public class VariableTestChangeEventArgs<T> : EventArgs
    {
        public VariableTestChangeEventArgs(T variableTest, TypeGestionVariableTest modification)
        {
            this.VariableTest = variableTest;
            this.Modification = modification;
        }

        public T VariableTest { get; private set; }

        public TypeGestionVariableTest Modification { get; private set; }
    }
}
