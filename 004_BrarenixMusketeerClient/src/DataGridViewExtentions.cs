/*
 * Helper that switches double buffering on a grid through reflection.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public static class DataGridViewExtentions
    {
        public static void AsDoubleBuffered(this DataGridView dgv, bool setting) 
        {
        Type dgvType = dgv.GetType();
        // The property is non-public on Control, so reflection is needed to set it.
        PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
        pi.SetValue(dgv, setting, null);
        }
    }
}
