using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
	partial class frmEnrollLicensePlate
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnrollLicensePlate));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblLicensePlate = new System.Windows.Forms.Label();
			this.txtLicensePlate = new System.Windows.Forms.TextBox();
			this.lblConversionTable = new System.Windows.Forms.Label();
			this.cmbConversionTable = new System.Windows.Forms.ComboBox();
			this.cmbWiegandFormat = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblLicensePlate
			// 
			resources.ApplyResources(this.lblLicensePlate, "lblLicensePlate");
			this.lblLicensePlate.Name = "lblLicensePlate";
			// 
			// txtLicensePlate
			// 
			resources.ApplyResources(this.txtLicensePlate, "txtLicensePlate");
			this.txtLicensePlate.Name = "txtLicensePlate";
			// 
			// lblConversionTable
			// 
			resources.ApplyResources(this.lblConversionTable, "lblConversionTable");
			this.lblConversionTable.Name = "lblConversionTable";
			// 
			// cmbConversionTable
			// 
			this.cmbConversionTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbConversionTable.FormattingEnabled = true;
			resources.ApplyResources(this.cmbConversionTable, "cmbConversionTable");
			this.cmbConversionTable.Name = "cmbConversionTable";
			this.cmbConversionTable.SelectedIndexChanged += new System.EventHandler(this.cmbConversionTable_SelectedIndexChanged);
			// 
			// cmbWiegandFormat
			// 
			this.cmbWiegandFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWiegandFormat.FormattingEnabled = true;
			resources.ApplyResources(this.cmbWiegandFormat, "cmbWiegandFormat");
			this.cmbWiegandFormat.Name = "cmbWiegandFormat";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// frmEnrollLicensePlate
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbWiegandFormat);
			this.Controls.Add(this.cmbConversionTable);
			this.Controls.Add(this.lblConversionTable);
			this.Controls.Add(this.txtLicensePlate);
			this.Controls.Add(this.lblLicensePlate);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmEnrollLicensePlate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblLicensePlate;
		private System.Windows.Forms.TextBox txtLicensePlate;
		private System.Windows.Forms.Label lblConversionTable;
		private System.Windows.Forms.ComboBox cmbConversionTable;
		private System.Windows.Forms.ComboBox cmbWiegandFormat;
		private System.Windows.Forms.Label label1;
	}
}

namespace Brarenix.Musketeer.Client.Forms.SubForms.Users.Card
{
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "3.0.0.0")]
    [DebuggerNonUserCode, ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    public class frmEnrollLicensePlate
    {
        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;

        private static CultureInfo _resourceCulture;



        /// <summary>
        ///   Looks up a Point resource.
        /// </summary>
        public static Point btnCancel_Location
        {
            get
            {
                return (Point)ResourceManager.GetObject("btnCancel.Location", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Size resource.
        /// </summary>
        public static Size btnCancel_Size
        {
            get
            {
                return (Size)ResourceManager.GetObject("btnCancel.Size", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a int32 resource.
        /// </summary>
        public static int btnCancel_TabIndex
        {
            get
            {
                return (int)ResourceManager.GetObject("btnCancel.TabIndex", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string btnCancel_Text
        {
            get
            {
                return ResourceManager.GetString("btnCancel.Text", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a Point resource.
        /// </summary>
        public static Point btnOK_Location
        {
            get
            {
                return (Point)ResourceManager.GetObject("btnOK.Location", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Size resource.
        /// </summary>
        public static Size btnOK_Size
        {
            get
            {
                return (Size)ResourceManager.GetObject("btnOK.Size", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a int32 resource.
        /// </summary>
        public static int btnOK_TabIndex
        {
            get
            {
                return (int)ResourceManager.GetObject("btnOK.TabIndex", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;OK.
        /// </summary>
        public static string btnOK_Text
        {
            get
            {
                return ResourceManager.GetString("btnOK.Text", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a Point resource.
        /// </summary>
        public static Point cmbConversionTable_Location
        {
            get
            {
                return (Point)ResourceManager.GetObject("cmbConversionTable.Location", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Size resource.
        /// </summary>
        public static Size cmbConversionTable_Size
        {
            get
            {
                return (Size)ResourceManager.GetObject("cmbConversionTable.Size", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a int32 resource.
        /// </summary>
        public static int cmbConversionTable_TabIndex
        {
            get
            {
                return (int)ResourceManager.GetObject("cmbConversionTable.TabIndex", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a Point resource.
        /// </summary>
        public static Point cmbWiegandFormat_Location
        {
            get
            {
                return (Point)ResourceManager.GetObject("cmbWiegandFormat.Location", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Size resource.
        /// </summary>
        public static Size cmbWiegandFormat_Size
        {
            get
            {
                return (Size)ResourceManager.GetObject("cmbWiegandFormat.Size", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a int32 resource.
        /// </summary>
        public static int cmbWiegandFormat_TabIndex
        {
            get
            {
                return (int)ResourceManager.GetObject("cmbWiegandFormat.TabIndex", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a bool resource.
        /// </summary>
        public static bool label1_AutoSize
        {
            get
            {
                return (bool)ResourceManager.GetObject("label1.AutoSize", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a ImeMode resource.
        /// </summary>
        public static ImeMode label1_ImeMode
        {
            get
            {
                return (ImeMode)ResourceManager.GetObject("label1.ImeMode", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Point resource.
        /// </summary>
        public static Point label1_Location
        {
            get
            {
                return (Point)ResourceManager.GetObject("label1.Location", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Size resource.
        /// </summary>
        public static Size label1_Size
        {
            get
            {
                return (Size)ResourceManager.GetObject("label1.Size", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a int32 resource.
        /// </summary>
        public static int label1_TabIndex
        {
            get
            {
                return (int)ResourceManager.GetObject("label1.TabIndex", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to label1.
        /// </summary>
        public static string label1_Text
        {
            get
            {
                return ResourceManager.GetString("label1.Text", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a bool resource.
        /// </summary>
        public static bool lblConversionTable_AutoSize
        {
            get
            {
                return (bool)ResourceManager.GetObject("lblConversionTable.AutoSize", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a ImeMode resource.
        /// </summary>
        public static ImeMode lblConversionTable_ImeMode
        {
            get
            {
                return (ImeMode)ResourceManager.GetObject("lblConversionTable.ImeMode", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Point resource.
        /// </summary>
        public static Point lblConversionTable_Location
        {
            get
            {
                return (Point)ResourceManager.GetObject("lblConversionTable.Location", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Size resource.
        /// </summary>
        public static Size lblConversionTable_Size
        {
            get
            {
                return (Size)ResourceManager.GetObject("lblConversionTable.Size", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a int32 resource.
        /// </summary>
        public static int lblConversionTable_TabIndex
        {
            get
            {
                return (int)ResourceManager.GetObject("lblConversionTable.TabIndex", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conversion table:.
        /// </summary>
        public static string lblConversionTable_Text
        {
            get
            {
                return ResourceManager.GetString("lblConversionTable.Text", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a bool resource.
        /// </summary>
        public static bool lblLicensePlate_AutoSize
        {
            get
            {
                return (bool)ResourceManager.GetObject("lblLicensePlate.AutoSize", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Point resource.
        /// </summary>
        public static Point lblLicensePlate_Location
        {
            get
            {
                return (Point)ResourceManager.GetObject("lblLicensePlate.Location", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Size resource.
        /// </summary>
        public static Size lblLicensePlate_Size
        {
            get
            {
                return (Size)ResourceManager.GetObject("lblLicensePlate.Size", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a int32 resource.
        /// </summary>
        public static int lblLicensePlate_TabIndex
        {
            get
            {
                return (int)ResourceManager.GetObject("lblLicensePlate.TabIndex", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License plate:.
        /// </summary>
        public static string lblLicensePlate_Text
        {
            get
            {
                return ResourceManager.GetString("lblLicensePlate.Text", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a Point resource.
        /// </summary>
        public static Point txtLicensePlate_Location
        {
            get
            {
                return (Point)ResourceManager.GetObject("txtLicensePlate.Location", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a Size resource.
        /// </summary>
        public static Size txtLicensePlate_Size
        {
            get
            {
                return (Size)ResourceManager.GetObject("txtLicensePlate.Size", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a int32 resource.
        /// </summary>
        public static int txtLicensePlate_TabIndex
        {
            get
            {
                return (int)ResourceManager.GetObject("txtLicensePlate.TabIndex", _resourceCulture);
            }
        }
        public class ResourceNames
        {
            public const string btnCancel_Location = "btnCancel.Location";
            public const string btnCancel_Size = "btnCancel.Size";
            public const string btnCancel_TabIndex = "btnCancel.TabIndex";
            public const string btnCancel_Text = "btnCancel.Text";
            public const string btnOK_Location = "btnOK.Location";
            public const string btnOK_Size = "btnOK.Size";
            public const string btnOK_TabIndex = "btnOK.TabIndex";
            public const string btnOK_Text = "btnOK.Text";
            public const string cmbConversionTable_Location = "cmbConversionTable.Location";
            public const string cmbConversionTable_Size = "cmbConversionTable.Size";
            public const string cmbConversionTable_TabIndex = "cmbConversionTable.TabIndex";
            public const string cmbWiegandFormat_Location = "cmbWiegandFormat.Location";
            public const string cmbWiegandFormat_Size = "cmbWiegandFormat.Size";
            public const string cmbWiegandFormat_TabIndex = "cmbWiegandFormat.TabIndex";
            public const string label1_AutoSize = "label1.AutoSize";
            public const string label1_ImeMode = "label1.ImeMode";
            public const string label1_Location = "label1.Location";
            public const string label1_Size = "label1.Size";
            public const string label1_TabIndex = "label1.TabIndex";
            public const string label1_Text = "label1.Text";
            public const string lblConversionTable_AutoSize = "lblConversionTable.AutoSize";
            public const string lblConversionTable_ImeMode = "lblConversionTable.ImeMode";
            public const string lblConversionTable_Location = "lblConversionTable.Location";
            public const string lblConversionTable_Size = "lblConversionTable.Size";
            public const string lblConversionTable_TabIndex = "lblConversionTable.TabIndex";
            public const string lblConversionTable_Text = "lblConversionTable.Text";
            public const string lblLicensePlate_AutoSize = "lblLicensePlate.AutoSize";
            public const string lblLicensePlate_Location = "lblLicensePlate.Location";
            public const string lblLicensePlate_Size = "lblLicensePlate.Size";
            public const string lblLicensePlate_TabIndex = "lblLicensePlate.TabIndex";
            public const string lblLicensePlate_Text = "lblLicensePlate.Text";
            public const string txtLicensePlate_Location = "txtLicensePlate.Location";
            public const string txtLicensePlate_Size = "txtLicensePlate.Size";
            public const string txtLicensePlate_TabIndex = "txtLicensePlate.TabIndex";
        }
        public frmEnrollLicensePlate()
        {
        }

        public static object InternalSyncObject
        {
            get
            {
                if (_internalSyncObject == null)
                {
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (_resourceManager == null)
                        {
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager("Brarenix.Musketeer.Client.Forms.SubForms.Users.Card.frmEnrollLicensePlate", typeof(Brarenix.Musketeer.Client.Forms.SubForms.Users.Card.frmEnrollLicensePlate).Assembly));
                        }
                    }
                    finally
                    {
                        Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }
  
    }
}
