/*
 * Lazily builds one shared FrameArchive from the disk list kept in application settings as XML. On
 * first access with no saved list, a single system-disk entry with a 90 percent quota at the
 * default path is created and saved, so later runs deserialize the stored list instead.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Management;

namespace DORTENOR.DVRLPR
{
    internal static class Globals
    {
    	static FrameArchive _frameArchive;

    	public static FrameArchive FrameArchive
    	{
    		get
    		{
    			if (_frameArchive== null)
    			{
    			    List<FrameArchive.DiskInfo> diskInfos;
    			    if (AppSettings.Default.FrameArchiveDisks == null)
    			    {
    			        diskInfos = new List<FrameArchive.DiskInfo>
    			        {
    			            new FrameArchive.DiskInfo(FrameArchive.SystemDiskName,
    			                                      FrameArchive.DiskQuotaType.Percent, 90,
    			                                      FrameArchive.DefaultSystemDiskPath)
    			        };

    			        // Saving makes the settings value non-null, so the default entry is
    			        // written only on the first run.
    			        AppSettings.Default.FrameArchiveDisks = MiscFuncs.SerializeXml(diskInfos);
                        AppSettings.Default.Save();
    			    }
    			    else
    			        diskInfos = MiscFuncs.DeserializeXml<List<FrameArchive.DiskInfo>>(AppSettings.Default.FrameArchiveDisks);

					// Built only on the first read; every later read returns this same instance.
					_frameArchive = new FrameArchive(diskInfos.ToArray());
    			}

    			return _frameArchive;
    		}
    	}

    }
}
