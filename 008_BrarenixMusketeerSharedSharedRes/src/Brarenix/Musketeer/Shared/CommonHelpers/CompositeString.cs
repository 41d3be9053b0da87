namespace Brarenix.Musketeer.Shared.CommonHelpers
{
    /// <summary>
    /// A display text with its number, shown by list and combo boxes through ToString.
    /// </summary>
    public class CompositeString : CompositeObject
    {
        public CompositeString()
        {
        }

        public CompositeString(string stringValue, int index)
            : base(stringValue, index, typeof(string).Name)
        {
        }

        public string StringValue
        {
            get { return Object as string; }
            set { Object = value; }
        }

        public override string ToString()
        {
            return StringValue;
        }
    }
}
