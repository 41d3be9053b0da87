/*
 * Event data carrying one Success flag, set at construction and settable afterwards.
 */
using System;

namespace Brarenix.Musketeer.Client
{
    public class EmployeePinEventArgs : EventArgs
    {
        public bool Success { get; set; }
        public EmployeePinEventArgs(bool success)
        {
            Success = success;
        }
    }
}
