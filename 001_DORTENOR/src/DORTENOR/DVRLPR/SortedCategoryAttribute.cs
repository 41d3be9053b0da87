/*
 * Prefixes the category with totalCategories minus categoryPos tabs: position 1 of 3 gets two
 * tabs, and position 3 gets none.
 */
using System.ComponentModel;

namespace DORTENOR.DVRLPR
{
    /// <summary>
    /// Used for sorting category
    /// </summary>
    public class SortedCategoryAttribute : CategoryAttribute
    {
        private const char NonPrintableChar = '\t';

        public SortedCategoryAttribute(string category, ushort categoryPos, ushort totalCategories)
            : base(category.PadLeft(category.Length + (totalCategories - categoryPos), NonPrintableChar))
        {
        }
    }

}
