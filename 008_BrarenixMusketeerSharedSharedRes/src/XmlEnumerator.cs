using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Shared.SharedResources {
    public sealed class XmlEnumerator {
        // The manifest name of the default Xml resource
        const string DEFAULT_RESOURCE_NAME = "Brarenix.Musketeer.Shared.SharedResources.Resources.XmlEnumerator.xml";
        // The name of the elements in the enumerator (in seperated file)
        const string ENUMERATOR = "enumerator";
        // Use by the GUI to get the combobox enumerator
        const string GUIS_LINE_SPEED = "xmleGuisLineSpeed";
        
        private List<XmlEnumObject> lstData = new List<XmlEnumObject>();

        /// <summary>
        /// Cache keyed by enumeration name only, shared by every instance in the process. The
        /// resource name is not part of the key, so the first load of a name wins whatever stream
        /// or resource it came from.
        /// </summary>
        private static readonly Dictionary <string, List<XmlEnumObject>> dctSwap = new Dictionary<string, List<XmlEnumObject>>();

        /// <summary>
        /// Constructor from enumerator name, loads from computer resource
        /// </summary>
        /// <param name="enumName"></param>
        public XmlEnumerator(string enumName)
            : this(DEFAULT_RESOURCE_NAME, enumName){ }
        /// <summary>
        /// Constructor from resource name and enumerator name, loads from computer resource
        /// </summary>
        /// <param name="resourceName">Resource name to load from</param>
        /// <param name="enumName">Enum to search for</param>
        public XmlEnumerator(string resourceName, string enumName) {
            // If already exist, use it !
            if (dctSwap.ContainsKey(enumName)) {
                // Reuses the cached list object itself, so all instances for the same name see one
                // list.
                lstData = dctSwap[enumName];
            } else {
                Assembly currentAssembly = Assembly.GetAssembly(typeof(XmlEnumerator));
                if (currentAssembly != null){
                    // Returns null when no resource has this name. Create then fails inside its
                    // own catch and caches an empty list for the name.
                    Stream stream = currentAssembly.GetManifestResourceStream(resourceName);
                    try{
                        // Create data
                        Create(stream, enumName);
                    } finally{
                        if (stream != null)
                            stream.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Constructor from enumerator name, loads from given stream
        /// </summary>
        /// <param name="stream">Stream to load resource from</param>
        /// <param name="enumName">Enum to search for</param>
        public XmlEnumerator(Stream stream, string enumName) {
            // If already exist, use it !
            if (dctSwap.ContainsKey(enumName))
                lstData = dctSwap[enumName];
            else
                Create(stream, enumName);
        }
        /// <summary>
        /// Return a list of the names in enumerator
        /// </summary>
        public IEnumerable<string> Names { get { return lstData.Select(obj => obj.Name); } }
        /// <summary>
        /// Return a list of the values in enumerator
        /// </summary>
        public IEnumerable<string> Values { get { return lstData.Select(obj => obj.Value); } }

        /// <summary>
        /// Return a list of the names and values combined together in one string
        /// </summary>
        public List<CompositeString> CompositeValues
        {
            // Builds a new list on every get, pairing each display text with its number.
            get { return lstData.Select(obj => new CompositeString(obj.Value, obj.EnumValue)).ToList(); }
        }
        /// <summary>
        /// Return a list of the enum values in enumerator
        /// </summary>
        public IEnumerable<int> Enums { get { return lstData.Select(obj => obj.EnumValue); } }
        /// <summary>
        /// Get an instance of the XmlEnumerator based on the Type
        /// </summary>
        /// <param name="type">Type to get</param>
        /// <returns>XmlEnumerator</returns>
        public static XmlEnumerator ByType(Type type) {
            try{
                Assembly currentAssembly = Assembly.GetAssembly(typeof(XmlEnumerator));
                if (currentAssembly != null){
                    var stream = currentAssembly.GetManifestResourceStream(DEFAULT_RESOURCE_NAME);
                    if (stream != null){
                        try{
                            // Entries are looked up as "xml" plus the type's short name, so an
                            // enum named LineSpeed reads the enumerator "xmlLineSpeed".
                            return new XmlEnumerator(stream, "xml" + type.Name);
                        } finally{
                            stream.Close();
                        }
                    }
                }
            } catch (Exception){ }

            // Reached when the stream is missing or construction threw. Callers must handle null.
            return null;
        }
        /// <summary>
        /// Try to return the object value from an XmlEnumerator, if not found, return Object.ToString()
        /// </summary>
        /// <param name="obj">Object to get the value based on the enum</param>
        /// <returns>Based on XmlEnumerator, otherwise the Object.ToString()</returns>
        public static string ToString(object obj){
            try{
                Type type = obj.GetType();
                // Unboxing with (int) succeeds only for enums whose underlying type is int. Other
                // enums throw here, and the catch falls back to obj.ToString().
                if (type.IsEnum){
                    XmlEnumerator enumerator = ByType(type);
                    if (enumerator != null){
                        // A number with no entry gets null from the lookup, because FirstOrDefault
                        // yields an empty entry, so the default ToString text is used instead.
                        return enumerator.ValueByEnum((int) obj) ?? obj.ToString();
                    }
                }
            } catch (Exception){ }

            return obj.ToString();
        }

        /// <summary>
        /// Creat the enumerator
        /// </summary>
        /// <param name="stream">Resources stream to search in</param>
        /// <param name="enumName">Enum name to search</param>
        private void Create(Stream stream, string enumName){
            try{
                // A null or malformed stream throws here. The catch below swallows it, and the
                // empty list is still cached.
                XElement doc = XElement.Load(stream);
                // Get all the enumeartor based on the name given
                var enumerator = doc.Descendants(ENUMERATOR)
                                    .FirstOrDefault(c => c.FirstAttribute.Value == enumName);
                // Didn't find the specific enum
                if (enumerator == null)
                    return;

                // Fill the list with values based on the xml file
                foreach (var node in enumerator.Elements()){
                    // Each entry must have at least three child elements, in a fixed order: name,
                    // display text, number. Each value is read from the element's first attribute,
                    // so attribute order in the XML matters.
                    var nodes = node.Elements();
                    // If an entry fails to parse, for example a non-numeric number, the loop stops
                    // there. Entries added before it are kept and cached.
                    lstData.Add(new XmlEnumObject{Name = nodes.ElementAt(0).FirstAttribute.Value,
                                                  Value = nodes.ElementAt(1).FirstAttribute.Value,
                                                  EnumValue = Int32.Parse(nodes.ElementAt(2).FirstAttribute.Value)});
                }
            } catch (Exception){ }
            // insert the xml enumerator to the dictionary for future use
            dctSwap.Add(enumName, lstData);
        }

        /// <summary>
        /// Reset the swapper in case of events from AxTrax
        /// </summary>
        public static void ResetSwap(){ dctSwap.Clear(); }

        /// <summary>
        /// Get the Name based on the given EnumNumber
        /// </summary>
        /// <param name="enumNumber">EnumNumber to search for</param>
        /// <returns>String, null if not found</returns>
        public string NameByEnum(int enumNumber){
            // When nothing matches, FirstOrDefault returns a default struct, so the result is null
            // rather than an exception. The same holds for the lookups below.
            return lstData.FirstOrDefault(obj => obj.EnumValue == enumNumber).Name;
        }
        /// <summary>
        /// Get the Name based on the Value
        /// </summary>
        /// <param name="value">Value to search for</param>
        /// <returns>String, null if not found</returns>
        public string NameByValue(string value){
            // When several entries share a display text, the first one in file order is used.
            return lstData.FirstOrDefault(obj => obj.Value == value).Name;
        }
        /// <summary>
        /// Get the Value based on the EnumNumber
        /// </summary>
        /// <param name="enumNumber">EnumNumber to search for</param>
        /// <returns>String, null if not found</returns>
        public string ValueByEnum(int enumNumber){
            return lstData.FirstOrDefault(obj => obj.EnumValue == enumNumber).Value;
        }
        /// <summary>
        /// Get the Value based on the Name
        /// </summary>
        /// <param name="name">Name to search for</param>
        /// <returns>String, null if not found</returns>
        public string ValueByName(string name){
            return lstData.FirstOrDefault(obj => obj.Name == name).Value;
        }
        /// <summary>
        /// Get the EnumNumber based on the Name
        /// </summary>
        /// <param name="name">Name to search for</param>
        /// <returns>Int, 0 if not found</returns>
        public int EnumByName(string name){
            // A missing name yields 0, which cannot be told apart from an entry whose number is 0.
            return lstData.FirstOrDefault(obj => obj.Name == name).EnumValue;
        }
        /// <summary>
        /// Get the EnumNumber based on the Value
        /// </summary>
        /// <param name="value">Value to search for</param>
        /// <returns>Int, 0 if not found</returns>
        public int EnumByValue(string value){
            return lstData.FirstOrDefault(obj => obj.Value == value).EnumValue;
        }

        /// <summary>
        /// This is a struct, so a missed lookup produces a value with null strings and a 0 number
        /// instead of a null reference.
        /// </summary>
        struct XmlEnumObject{
            public string Name;
            public string Value;
            /// <summary>
            /// The attribute does not change default(XmlEnumObject). A missing entry still has
            /// EnumValue 0.
            /// </summary>
            [System.ComponentModel.DefaultValue(-1)]
            public int EnumValue;
        }
    }
}
