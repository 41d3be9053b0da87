/*
 * A serializable entity with no data members of its own. Its only field is a private flag that
 * starts true.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTReportInfo : BaseEntityInfo
    {
        private bool _bIsActive = true;
    }
}
