/*
 * Wizard button flags, each its own bit, so values combine; for example, Back | Next is 3.
 */
using System;
using System.Runtime.InteropServices;

namespace RALBETO.Windows.Forms {
  [FlagsAttribute()]
  [ComVisible(true)]
	public enum WizardButton {
     None = 0,
     Back = 1,
     Next = 2,
     Finish = 4,
		 DisabledFinish = 8
	}
}
