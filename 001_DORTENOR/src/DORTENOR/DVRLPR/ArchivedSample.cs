/*
 * Holds one sample's flags, time, format and data, with format and data starting as new objects
 * rather than null.
 */
using System;


namespace DORTENOR.DVRLPR
{
  public class ArchivedSample
  {
    public int nFlags;
    public DateTime Time;
    public object oFormat;
    public object oData;

    public ArchivedSample()
    {
      oFormat = new object();
      oData = new object();
    }
  }
}
