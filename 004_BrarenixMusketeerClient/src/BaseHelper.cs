using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Reflection helpers that walk a token array of field names and markers to move values between
    /// controls and entity records.
    /// </summary>
    internal static class BaseHelper
    {
        /// <summary>
        /// Check if the value represents an composite string if so get the real object value 
        /// Composite String usually provides some information about the current composite value
        /// </summary>
        /// <param name="tempObject"></param>
        private static void CheckCompositeString(ref object tempObject)
        {
            if (tempObject is CompositeString)
            {
                // A CompositeString is replaced by its Index, so the entity receives the numeric
                // key rather than the display text.
                tempObject = ((CompositeString)tempObject).Index;
            }
        }

        /// <summary>
        /// Set the value of a specific field of a specific object, this method parses the value if necessary and supports
        /// complex navigation for nested objects.
        /// </summary>
        /// <param name="tempObject"> Specific object to get property or field </param>
        /// <param name="j">the currnet position on the recursion work </param>
        /// <param name="fieldNames"> all the field names we need to work with </param>
        /// <param name="baseEntityInfo"> base entity object </param>
        public static void SetValueByParam(object tempObject, ref int j, string[] fieldNames, BaseEntityInfo baseEntityInfo)
        {
            try
            {
                // Names that are not properties of the entity are silently skipped and j is left
                // unchanged.
                if (baseEntityInfo.GetType().GetProperty(fieldNames[j]) != null)
                {
                    Type propType = baseEntityInfo.GetType().GetProperty(fieldNames[j]).PropertyType;

                    // The token after the field name selects the conversion; with no following
                    // token the default branch runs.
                    switch (GetNextParam(j, fieldNames))
                    {
                        // "?" converts only for bool targets and consumes three tokens, e.g. j=4
                        // moves to 7.
                        case "?":
                            {
                                if (propType == typeof(bool))
                                {
                                    CheckCompositeString(ref tempObject);
                                    tempObject = Convert.ToBoolean(tempObject);
                                }

                                baseEntityInfo.SetFieldValue(fieldNames[j], tempObject);
                                j += 3;
                            }
                            break;
                        // "!" always unwraps a composite value before storing and consumes two
                        // tokens.
                        case "!":
                            {
                                CheckCompositeString(ref tempObject);
                                if (propType == typeof(bool))
                                {
                                    tempObject = Convert.ToBoolean(tempObject);
                                }
                                baseEntityInfo.SetFieldValue(fieldNames[j], tempObject);
                                j += 2;
                            }
                            break;
                        // "%" steps into a nested entity held in this property and sets the field
                        // named two tokens on; a null nested entity drops the value.
                        case "%":
                            {
                                CheckCompositeString(ref tempObject);
                                baseEntityInfo = (BaseEntityInfo)baseEntityInfo.GetFieldValue(fieldNames[j]);
                                j += 2;
                                if (baseEntityInfo != null)
                                {
                                    baseEntityInfo.SetFieldValue(fieldNames[j], tempObject);
                                }
                            }
                            break;
                        // "^" expects a DateTime property and a format string two tokens on; only
                        // the part matching that format is replaced by the new value.
                        case "^":
                            {
                                CheckCompositeString(ref tempObject);
                                string filterValueConverted = baseEntityInfo.GetFieldValue(fieldNames[j]).ToString();
                                // A property that is not a DateTime makes this cast throw, which
                                // is logged and leaves the field unchanged.
                                string orgFilterValue = ((DateTime)baseEntityInfo.GetFieldValue(fieldNames[j])).ToString(fieldNames[j + 2]);


                                if (tempObject is DateTime)
                                {
                                    filterValueConverted = filterValueConverted.Replace(orgFilterValue, ((DateTime)tempObject).ToString(fieldNames[j + 2]));
                                }
                                // Parsing uses the current culture, so the text built above must
                                // round-trip in it.
                                tempObject = Convert.ToDateTime(filterValueConverted);
                                baseEntityInfo.SetFieldValue(fieldNames[j], tempObject);
                                j += 2;
                            }
                            break;
                        default:
                            {
                                if (propType.BaseType == typeof(System.Enum) || tempObject is CompositeString)
                                {
                                    // An empty value for an enum or composite target becomes 0,
                                    // stored without conversion to the enum type.
                                    if (string.IsNullOrEmpty(tempObject.ToString()))
                                    {
                                        tempObject = 0;
                                    }
                                    CheckCompositeString(ref tempObject);
                                }
                                else
                                {
                                    // An empty value means false for bool and -1 for int; other
                                    // types go to ChangeType unchanged and may throw.
                                    if (string.IsNullOrEmpty(tempObject.ToString()))
                                    {
                                        if (propType == typeof(bool))
                                        {
                                            tempObject = false;
                                        }
                                        else if (propType == typeof(int))
                                        {
                                            tempObject = -1;
                                        }
                                    }
                                    // ChangeType uses the current culture, so decimal separators
                                    // in the text must match it.
                                    tempObject = Convert.ChangeType(tempObject, propType);
                                }
                                baseEntityInfo.SetFieldValue(fieldNames[j], tempObject);
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Choose the relevant param according to a given index.
        /// </summary>
        /// <param name="fieldNamesIndex"> the field names index </param>
        /// <param name="fieldNames"> all the field names we need to work with </param>
        /// <returns>  needed param. </returns>
        public static string GetNextParam(int fieldNamesIndex, string[] fieldNames)
        {
            string nextParam = string.Empty;
            // Returns an empty string at the last index so callers can switch on it without an
            // out-of-range index.
            if (fieldNamesIndex != fieldNames.Length - 1)
            {
                nextParam = fieldNames[fieldNamesIndex + 1];
            }

            return nextParam;
        }

        /// <summary>
        /// Change Enumerator XML to value.
        /// </summary>
        /// <param name="fieldNames">the field names variables </param>
        /// <param name="fieldNamesIndex"> the field Names Index </param>
        /// <param name="baseEntityInfo"> base entity object </param>
        /// <returns>  xml text </returns>
        public static string ChangeXmlEnumeratorValues(string[] fieldNames, ref int fieldNamesIndex, BaseEntityInfo baseEntityInfo)
        {
            try
            {
                // The token two past the field name holds the XML describing the enumeration.
                XmlEnumerator xmlEnumerator = new XmlEnumerator(fieldNames[fieldNamesIndex + 2]);
                Type fieldNameType = baseEntityInfo.GetType().GetProperty(fieldNames[fieldNamesIndex]).PropertyType;
                int enumVal;
                if (!fieldNameType.IsEnum)
                {
                    enumVal = int.Parse(baseEntityInfo.GetFieldValue(fieldNames[fieldNamesIndex]).ToString());
                }
                else
                {
                    // Enum.Parse takes the value's name text; the cast to int assumes an int-sized
                    // enum.
                    enumVal = (int)Enum.Parse(fieldNameType, baseEntityInfo.GetFieldValue(fieldNames[fieldNamesIndex]).ToString());
                }
                string xmlText = xmlEnumerator.ValueByEnum(enumVal);
                // Consumes field, marker and XML tokens, even though the caller's index is left
                // unchanged on failure.
                fieldNamesIndex += 3;

                return xmlText;
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Fill form compositeString .
        /// </summary>
        /// <param name="fieldObject"> the objects of the fields </param>
        /// <param name="comboControlOrCell"> current data grid view object </param>
        /// <returns>  the composite string after regeneration </returns>
        public static CompositeString FillCompositeString(object fieldObject, object comboControlOrCell)
        {
            try
            {
                int index;
                string indexVal = fieldObject as string;
                
                if (indexVal != null)
                {
                    // Text that does not parse yields index 0.
                    Int32.TryParse(indexVal, out index);
                }
                else
                {
                    index = Convert.ToInt32(fieldObject);
                }
                CompositeString currentCompositeString = GetCompositeStringByIndex(comboControlOrCell, index);

                if (comboControlOrCell is DataGridViewComboBoxCell)
                {
                    ((DataGridViewComboBoxCell)comboControlOrCell).Value = currentCompositeString;
                }
                else if (comboControlOrCell is ComboBox)
                {
                    ((ComboBox)comboControlOrCell).SelectedItem = currentCompositeString;
                }
                return currentCompositeString;
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
                return null;
            }
        }

        /// <summary>
        /// Change Boolean value to Xml .
        /// </summary>
        /// <param name="fieldNames">the field names variables </param>
        /// <param name="fieldNamesIndex"> the field Names Index </param>
        /// <param name="baseEntityInfo"> base entity object </param>
        /// <returns>  boolean value XML </returns>
        public static string ChangeBooleanValues(string[] fieldNames, ref int fieldNamesIndex, BaseEntityInfo baseEntityInfo)
        {
            bool boolValue = (bool)baseEntityInfo.GetFieldValue(fieldNames[fieldNamesIndex]);
            // Tokens follow the field as marker, true text, false text; e.g. true at index 5 picks
            // token 7.
            string xmlText = fieldNames[fieldNamesIndex + (boolValue ? 2 : 3)];
            fieldNamesIndex += 3;

            return xmlText;
        }

        /// <summary>
        /// Get composite string by current index
        /// </summary>
        /// <param name="comboCellOrControl"> the cell combo box </param>
        /// <param name="index"> the current index </param>
        /// <returns>  the composite string by index </returns>
        public static CompositeString GetCompositeStringByIndex(object comboCellOrControl, int index)
        {
            CompositeString compositeString = new CompositeString();

            try
            {
                IEnumerable<CompositeString> currentCompositeBoxItems =
                    from item in ((IEnumerable)comboCellOrControl.GetFieldValue("Items")).Cast<CompositeString>()
                    where item.Index == index
                    select item;

                // If several items share the index, the last one wins; no match returns a fresh
                // empty CompositeString.
                foreach (CompositeString CompositeStringtemp in currentCompositeBoxItems)
                {
                    compositeString = CompositeStringtemp;
                }
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
            return compositeString;
        }
    }
}
