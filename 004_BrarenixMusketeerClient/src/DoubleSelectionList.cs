using System;
using System.Reflection;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// One of two selection lists that share their items (an access area's enter and exit
    /// readers): before items move, the form holding the lists is told through its
    /// AvailableToSelected(list) and SelectedToAvailable(list), so it keeps the items off the other
    /// list.
    /// </summary>
    public class DoubleSelectionList : SelectionList
    {
        protected override void btnSelect_Click(object sender, EventArgs e)
        {
            TellForm("AvailableToSelected");
            base.btnSelect_Click(sender, e);
        }

        protected override void btnRemove_Click(object sender, EventArgs e)
        {
            TellForm("SelectedToAvailable");
            base.btnRemove_Click(sender, e);
        }

        private void TellForm(string methodName)
        {
            Form form = FindForm();
            if (form == null)
                return;
            MethodInfo method = form.GetType().GetMethod(methodName, new[] { typeof(DoubleSelectionList) });
            if (method != null)
                method.Invoke(form, new object[] { this });
        }
    }
}
