// Stand-in for the event interfaces and delegates of the DVR client kit's type library (outside code):
// written from the part's sink helpers, which implement these interfaces.
using System;
using System.Runtime.InteropServices;

namespace DVRClientTools
{

}
