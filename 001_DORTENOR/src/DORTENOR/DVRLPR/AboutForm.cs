using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using DORTENOR.DVRLPR.Properties;

namespace DORTENOR.DVRLPR
{
	internal partial class AboutForm : Form
	{
		
		public AboutForm()
		{
			this.InitializeComponent();

			this.Text = String.Format(Resources.About, this.AssemblyTitle);
			this.labelProductName.Text = this.AssemblyProduct;
			this.labelVersion.Text = ProductInfo.GetFullVersionName();
			this.labelCopyright.Text = this.AssemblyCopyright.Replace("&", "&&");
			this.labelLicenseKey.Text = this.AssemblyCompany;
			this.textBoxDescription.Text = this.AssemblyDescription;

			if (RecognitionEngineHelpers.IsLicenseOk())
			{
				labelLicenseKey.Text = "License Key: " + RecognitionEngineHelpers.GetCurrentLicenseKey();
				DateTime expire = RecognitionEngineHelpers.GetLicenseExpireDate();
				string type = RecognitionEngineHelpers.GetLicenseTypeName();
				
				// The trial text adds the license type after a comma only when the type is
				// non-empty, so type "X" gives "TRIAL (Expire <short date>,X)". The permanent text
				// prints the type even when it is empty. When the license check fails,
				// labelLicenseType keeps its designer text.
				if (RecognitionEngineHelpers.IsTrialLicense(expire))
					labelLicenseType.Text = string.Format("License Type: TRIAL (Expire {0}{1})",
					                                      expire.ToShortDateString(), 
					                                      string.IsNullOrEmpty(type) ? "" : ","+type );
				else
					labelLicenseType.Text = string.Format("License Type: PERMANENT ({0})",type);
			}
			else
				labelLicenseKey.Text = "License missing";
		}

	#region Assembly Attribute Accessors
		public string AssemblyTitle
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (attributes.Length > 0)
				{
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}
				// Used when there is no title attribute or its title is empty; it takes the
				// assembly's file name, without extension, from its CodeBase location.
				return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public string AssemblyDescription
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}

		public string AssemblyProduct
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		public string AssemblyCopyright
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		public string AssemblyCompany
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}
	#endregion
	}
}
