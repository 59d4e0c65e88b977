namespace Brarovo.UI.Common.Helpers
{
    /// <summary>
    /// A value shown by its description (in a combo box, for one); two are equal when their values are.
    /// </summary>
    public class ValueWithDescription<T>
    {
        public ValueWithDescription(string description, T value)
        {
            Description = description;
            Value = value;
        }

        public string Description { get; private set; }

        public T Value { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as ValueWithDescription<T>;
            return other != null && Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
