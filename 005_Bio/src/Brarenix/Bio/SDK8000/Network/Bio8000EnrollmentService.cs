/*
 * Enrolls fingerprints through the shared Network_Bio8000_SDK instance. It uses the device index
 * already known for the machine ID, or connects by IP address and port when there is none, then
 * reads a template from that device. Face enrollment throws NotSupportedException.
 */
using Brarenix.Bio.Data;
using Brarenix.Bio.NetworkSDK8000;
using Brarenix.Bio.Service;
using System;

namespace Brarenix.Bio.SDK8000.Network
{    
    public class Bio8000EnrollmentService : IBioEnrollmentService
    {
        public EnrollmentResult EnrollFace(EnrollmentArgs args)
        {
            throw new NotSupportedException();
        }

        public EnrollmentResult EnrollFingerprint(EnrollmentArgs args)
        {
            // This failure result is returned unchanged when no connection can be made.
            EnrollmentResult result = new EnrollmentResult()
            {
                Template = null,
                OpenResult = false
            };

            int devIdx = Network_Bio8000_SDK.Instance.GetDeviceID(args.MachineID);
            // A value of -1 means no index is known for this machine ID, so a new connection is
            // opened.
            if (devIdx== -1)
            {
                devIdx = Network_Bio8000_SDK.Instance.ConnectToTerminal(args.IPAddress,args.Port);
            	if (devIdx == -1)
            	{
            	    return result;           
            	}
			}            

            byte[] enrollableTemplate = Network_Bio8000_SDK.Instance.GetFPOnline(devIdx,args.MachineID);
            // OpenResult is set whenever a device index exists, whatever template the read returns.
            result.OpenResult = true;
            result.Template = enrollableTemplate;

            return result;
        }
    }
}
