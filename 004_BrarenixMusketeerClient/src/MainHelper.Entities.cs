using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Helpers of the entity screens: combo items from enumerations, entities and numbers, field
    /// values by name, pictures to and from bytes.
    /// </summary>
    public static partial class MainHelper
    {
        /// <summary>The value of the public property fieldName of obj, or null when it has none.</summary>
        public static object GetFieldValue(object obj, string fieldName)
        {
            if (obj == null || string.IsNullOrEmpty(fieldName))
                return null;
            var entity = obj as BaseEntityInfo;
            if (entity != null)
                return entity.GetFieldValue(fieldName);
            var property = obj.GetType().GetProperty(fieldName);
            return property == null ? null : property.GetValue(obj, null);
        }

        /// <summary>
        /// The items of the named XML enumeration, each with its enumeration value as index.
        /// </summary>
        public static List<CompositeString> BindToEnum(string enumName)
        {
            var xmle = new XmlEnumerator(enumName);
            return xmle.Names.Zip(xmle.Enums, (name, value) => new CompositeString(name, value)).ToList();
        }

        /// <summary>The numbers from first to last (last left out unless includeLast), each its own index.</summary>
        public static List<CompositeString> BindToInt(int first, int last, bool includeLast)
        {
            var list = new List<CompositeString>();
            for (int i = first; includeLast ? i <= last : i < last; i++)
                list.Add(new CompositeString(i.ToString(), i));
            return list;
        }

        /// <summary>The strings, each with its position as index.</summary>
        public static List<CompositeString> BindToStringArray(string[] values)
        {
            return values.Select((value, i) => new CompositeString(value, i)).ToList();
        }

        /// <summary>
        /// The entities as combo items: the text of the field textField, the index the integer of
        /// the field indexField.
        /// </summary>
        public static List<CompositeString> BindToEntity(BaseEntityInfo[] entities, string textField, string indexField)
        {
            var list = new List<CompositeString>();
            if (entities == null)
                return list;
            foreach (var entity in entities)
            {
                list.Add(new CompositeString(Convert.ToString(entity.GetFieldValue(textField)),
                                             Convert.ToInt32(entity.GetFieldValue(indexField))));
            }
            return list;
        }

        /// <summary>The entities by their IDs.</summary>
        public static Dictionary<int, BaseEntityInfo> ArrayBaseEntitesToDictionary(BaseEntityInfo[] entities)
        {
            return entities == null ? new Dictionary<int, BaseEntityInfo>() : entities.ToDictionary(e => e.ID);
        }

        /// <summary>The first entity whose field fieldName reads value (as invariant text); null when none.</summary>
        public static BaseEntityInfo FindEntity(BaseEntityInfo[] entities, string value, string fieldName)
        {
            return entities == null ? null : entities.FirstOrDefault(e => e != null && Convert.ToString(e.GetFieldValue(fieldName), System.Globalization.CultureInfo.InvariantCulture) == value);
        }

        /// <summary>The position of the combo item whose index is value; -1 when none has it.</summary>
        public static int GetComboIndexbyCompositeStringIndex(ComboBox combo, int value)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                var item = combo.Items[i] as CompositeObject;
                if (item != null && item.Index == value)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The name of the entity's kind for the operators' log: the string resource named after
        /// its class without "Info" (in English when english), else the class name.
        /// </summary>
        public static string GetEntityName(BaseEntityInfo entity, bool english)
        {
            if (entity == null)
                return string.Empty;
            string typeName = entity.GetType().Name;
            if (typeName.EndsWith("Info"))
                typeName = typeName.Substring(0, typeName.Length - 4);
            string key = "str" + typeName;
            string name = null;
            try
            {
                name = english ? Strings.GetEngByName(key) : Strings.GetByName(key);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return string.IsNullOrEmpty(name) ? typeName : name;
        }

        /// <summary>The picture stored in bytes; null for none or for bytes that hold no picture.</summary>
        public static Image DecodeImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;
            try
            {
                using (var stream = new MemoryStream(bytes))
                {
                    return new Bitmap(Image.FromStream(stream));
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return null;
            }
        }

        /// <summary>The picture as JPEG bytes; null for no picture.</summary>
        public static byte[] EncodeImage(Image image)
        {
            if (image == null)
                return null;
            using (var stream = new MemoryStream())
            {
                new Bitmap(image).Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>Appends the entity to the array (a new array when it is null).</summary>
        public static void AddNewEntityToArray(BaseEntityInfo entity, ref BaseEntityInfo[] entities)
        {
            var list = entities == null ? new List<BaseEntityInfo>() : entities.ToList();
            list.Add(entity);
            entities = list.ToArray();
        }

        /// <summary>Spreads the visible columns of the grid over its width.</summary>
        public static void SetGridSize(ref DataGridView grid)
        {
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>A new object of the named type (a full name, or a name in the namespace of baseType).</summary>
        public static object CreateObject(string typeName, Type baseType)
        {
            Type type = Type.GetType(typeName) ?? baseType.Assembly.GetType(typeName)
                        ?? baseType.Assembly.GetType(baseType.Namespace + "." + typeName);
            return type == null ? null : Activator.CreateInstance(type);
        }
            /// <summary>
        /// Checks a password change: the previous password must be the current one (the server
        /// checks it as a logon; an operator without a password yet takes an empty one), the new
        /// one not empty, not the current one, and typed the same twice. A failed check tells the
        /// operator why and puts the cursor in the box to retype. kind names what the password
        /// guards ("p" for an operator's) and is not used by the check.
        /// </summary>
        public static bool ConfirmPassword(ref TextBox previous, ref TextBox newPassword, ref TextBox confirmation, OperatorInfo current, string kind)
        {
            string message = null;
            TextBox retype = null;
            if (string.IsNullOrEmpty(current.Password) ? !string.IsNullOrEmpty(previous.Text) : frmServerRequest.Operators_CheckPassword(previous.Text, current.ID) == null)
            {
                message = StringsNG.strPreviousPasswordWrong;
                retype = previous;
            }
            else if (string.IsNullOrEmpty(newPassword.Text))
            {
                message = StringsNG.strEmptyPasswordNotAllowed;
                retype = newPassword;
            }
            else if (newPassword.Text == previous.Text)
            {
                message = StringsNG.strNewPasswordEqualsCurrent;
                retype = newPassword;
            }
            else if (newPassword.Text != confirmation.Text)
            {
                message = StringsNG.strConfimDiffReenterPassword;
                retype = confirmation;
            }
            if (message == null)
                return true;
            MessageBox.Show(message, Strings.strPassword, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            retype.Text = string.Empty;
            retype.Focus();
            return false;
        }

        /// <summary>
        /// The picture of a door in the given state (the pictures are blank placeholders, one per state).
        /// </summary>
        public static Image GetDoorImage(byte status)
        {
            return new Bitmap(16, 16);
        }
            /// <summary>
        /// Records in the operators' log that the current operator edited the named item from
        /// the named screen (its title, localized; entity: the kind edited in English, e.g. "Automation").
        /// </summary>
        public static void MessageEdit(string itemDesc, string screen, string entity)
        {
            try
            {
                var msg = new MessageInfo(Strings.strEdit, Strings.GetEngByName("strEdit"),
                                          screen, entity,
                                          itemDesc, itemDesc, 0,
                                          Program.curOperator.tDesc,
                                          Program.curOperator.ID,
                                          Program._computerName);
                frmServerRequest.Message_InsertMessage(msg);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
