namespace Brarovo
{
    /// <summary>
    /// An item of a list or drop-down of the start program's windows: the value chosen, shown by its text.
    /// </summary>
    internal sealed class Choice<T>
    {
        public Choice(T value, string text)
        {
            Value = value;
            Text = text;
        }

        public T Value { get; private set; }

        private string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
