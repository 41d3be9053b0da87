/*
 * Activation wizard form that applies its resources and then adds three step pages as child
 * controls: the first step, the selection and the finish page, in that order. ActivationSucceded
 * is a public flag left for callers to read.
 */
namespace DORTENOR.DVRLPR {
  using System.ComponentModel;

  public class WizardActivation : RALBETO.Windows.Forms.WizardForm {

    public bool ActivationSucceded;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer stuff

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardActivation));
      this.SuspendLayout();
      // 
      // WizardActivation
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "WizardActivation";
      this.ShowInTaskbar = true;
      this.ResumeLayout(false);
    }
    #endregion

    public WizardActivation() {
      this.InitializeComponent();
      this.Controls.Add(new WizardActivationFirstStep());
      this.Controls.Add(new WizardActivationSelect());
      this.Controls.Add(new WizardActivationFinish());
    }

  }
}
