namespace Brarenix.Musketeer.Shared.CommonHelpers
{
    /// <summary>
    /// An object carried with a number and the name of what it holds (tree node tags, combo items).
    /// </summary>
    public class CompositeObject
    {
        public CompositeObject()
        {
        }

        public CompositeObject(object obj, string objectType)
            : this(obj, 0, objectType)
        {
        }

        public CompositeObject(object obj, int index, string objectType)
        {
            Object = obj;
            Index = index;
            ObjectType = objectType;
        }

        public object Object { get; set; }

        public int Index { get; set; }

        public string ObjectType { get; set; }
    }
}
