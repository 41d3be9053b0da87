/*
 * Sees each message in the WinForms message loop. For key and mouse button messages, in client or
 * non-client areas, it clears AutoLogoutManager.IsIdle and stops the timer of
 * Program.AutoLogoutManager. Returning false lets every message continue to its target, so input
 * is observed without being consumed.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client.Helpers
{
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	public class LeaveIdleMessageFilter : IMessageFilter
	{
		private const int WM_NCLBUTTONDOWN = 0x00A1;
		private const int WM_NCLBUTTONUP = 0x00A2;
		private const int WM_NCRBUTTONDOWN = 0x00A4;
		private const int WM_NCRBUTTONUP = 0x00A5;
		private const int WM_NCMBUTTONDOWN = 0x00A7;
		private const int WM_NCMBUTTONUP = 0x00A8;
		private const int WM_NCXBUTTONDOWN = 0x00AB;
		private const int WM_NCXBUTTONUP = 0x00AC;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_RBUTTONDOWN = 0x0204;
		private const int WM_RBUTTONUP = 0x0205;
		private const int WM_MBUTTONDOWN = 0x0207;
		private const int WM_MBUTTONUP = 0x0208;
		private const int WM_XBUTTONDOWN = 0x020B;
		private const int WM_XBUTTONUP = 0x020C;

		// Must stay sorted for the binary search
		private static int[] Messages = new int[]
		{
			WM_NCLBUTTONDOWN, WM_NCLBUTTONUP, WM_NCRBUTTONDOWN, WM_NCRBUTTONUP,
			WM_NCMBUTTONDOWN, WM_NCMBUTTONUP, WM_NCXBUTTONDOWN, WM_NCXBUTTONUP,
			WM_KEYDOWN, WM_KEYUP,
			WM_LBUTTONDOWN, WM_LBUTTONUP, WM_RBUTTONDOWN, WM_RBUTTONUP,
			WM_MBUTTONDOWN, WM_MBUTTONUP, WM_XBUTTONDOWN, WM_XBUTTONUP
		};

		public bool PreFilterMessage(ref Message m)
		{
			// BinarySearch returns a non-negative index only for an exact match. That is why the
			// table must stay in ascending order; an out-of-order entry could be missed.
			if (Array.BinarySearch(Messages, m.Msg) >= 0)
			{
				AutoLogoutManager.IsIdle = false;
				Program.AutoLogoutManager.StopLogoutTimer();
			}

			return false;
		}
	}
}
