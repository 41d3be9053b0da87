using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq.Expressions;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Base window holding the edited entities and a disposal path that runs on the UI thread.
    /// </summary>
    public class frmBase : LocalizableForm, IDisposable
    {
        /// <summary>
        /// Holds a container of base entity objects.
        /// </summary>
        public BaseEntityInfo[][] baseEntityInfoss;

        /// <summary>
        /// Holds a container of basic entity objects.
        /// </summary>
        public BaseEntityInfo[] baseEntityInfos;

        /// <summary>
        /// Holds a specific base entity object.
        /// </summary>
        public BaseEntityInfo baseEntityInfo;

        /// <summary>
        /// Holds the maniefst Path.
        /// </summary>
        public string xmlManifestPath;
        /// <summary>
        /// Holds the maniefst xpath Helper.
        /// </summary>
        public XPathHelper xPathHelper;

        /// <summary>
        /// Holds the state of the form.
        /// true if UI is ready for add new one editing
        /// false if a  record is selected and we are on editing mode.
        /// </summary>
        public bool isUpdateOperation;

        /// <summary>
        /// Holds Disable information color.
        /// </summary>
        protected readonly Color DISABLE_COLOR = Color.LightGray;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dispose form objects.
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                // Disposal runs on the form's own thread, since controls must be released on the
                // thread that created them.
                this.SafeInvoke(() =>
                {
                    ((System.ComponentModel.Component)this).Dispose();

                    try
                    {
                        

                        // We call the dispose method directly to make sure the form is disposed correctly

                        baseEntityInfo = null;

                        // Clearing these references lets the entity graphs be collected even if
                        // the form object stays reachable.
                        baseEntityInfos = null;

                        baseEntityInfoss = null;

                        // Child controls are each disposed through SafeInvoke so each runs on its
                        // own owner thread.
                        foreach (Control ctrl in Controls)
                        {
                            ctrl.SafeInvoke(() =>
                            {
                                ctrl.Dispose();
                            });
                            


                        }

                        // Runs the designer-style cleanup; its IsDisposed check stops repeated
                        // base disposal.
                        this.Dispose(true);
                    }
                    catch (Exception e)
                    {
                        RILCommonDebug.ErrorLog(e);
                    }
                    finally
                    {
                        // Forces a full collection with finalizers so released entities and
                        // handles are reclaimed at once.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                });
            }
        }

        /// <summary>
        /// Gets the maniefst Path.
        /// </summary>
        /// <summary>
        /// An open window stands in frmMain.childForms under its type name, so the server's
        /// events reach it, until it closes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lock (frmMain.childForms)
            {
                List<frmBase> forms;
                if (!frmMain.childForms.TryGetValue(GetType().Name, out forms))
                    frmMain.childForms[GetType().Name] = forms = new List<frmBase>();
                if (!forms.Contains(this))
                    forms.Add(this);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            lock (frmMain.childForms)
            {
                List<frmBase> forms;
                if (frmMain.childForms.TryGetValue(GetType().Name, out forms))
                {
                    forms.Remove(this);
                    if (forms.Count == 0)
                        frmMain.childForms.Remove(GetType().Name);
                }
            }
            base.OnFormClosed(e);
        }

        public string XmlManifestPath
        {
            get
            {
                return xmlManifestPath;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Designer components are released only on explicit disposal, not from a
                    // finalizer.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // Explicit base Form disposal must run on the UI thread that owns the window handle;
                // a finalizer call runs it directly, since the UI thread may be waiting on finalizers.
                if (disposing)
                {
                    this.SafeInvoke(() =>
                    {
                        base.Dispose(disposing);
                    });
                }
                else
                {
                    base.Dispose(disposing);
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Initializes components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBase));
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Name = "frmBase";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
