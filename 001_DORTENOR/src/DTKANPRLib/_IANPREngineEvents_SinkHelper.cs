/*
 * COM-visible sink that the connection point calls; it forwards FrameProcessingCompleted to the
 * stored delegate.
 */
using System.Runtime.InteropServices;

namespace DTKANPRLib
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class _IANPREngineEvents_SinkHelper : _IANPREngineEvents
    {
        public _IANPREngineEvents_FrameProcessingCompletedEventHandler m_FrameProcessingCompletedDelegate;
        public int m_dwCookie;

        public void FrameProcessingCompleted(long frameId, bool success)
        {
            // The provider assigns the delegate after Advise, so a call arriving in between is
            // ignored.
            if (this.m_FrameProcessingCompletedDelegate != null)
            {
                this.m_FrameProcessingCompletedDelegate(frameId, success);
            }
        }

        internal _IANPREngineEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_FrameProcessingCompletedDelegate = null;
        }
    }
}
