using System;
using System.Collections.Generic;
using System.Linq;

using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
    public partial class ReportingEventsHelper
    {
        /// <summary>
        /// Event codes are grouped by their high nibble, as the panels number them: category n
        /// holds the codes 0x(n-1)0 to 0x(n-1)F (1 = DVR, 2 = access granted, 3 = access
        /// denied, 4 = inputs, outputs and readers, 5 = time zones, 6 = PC, 7 = sirens and
        /// recording, 8 = intermediate codes, 9 = system, 10 = configuration, 11 = SD card,
        /// 12 = anti-passback, 13 = configuration access, tamper and battery).
        /// </summary>
        private static readonly string[] CategoryNames =
        {
            "DVR", "Access granted", "Access denied", "Inputs and outputs", "Time zones", "PC",
            "Sirens and recording", "Intermediate codes", "System", "Configuration", "SD card",
            "Anti-passback", "Configuration access, tamper and battery"
        };

        private static Dictionary<int, EventCategory> Categorize(IEnumerable<eEventCategory> events)
        {
            return events.Distinct()
                .GroupBy(e => ((int)e >> 4) + 1)
                .Where(g => g.Key <= CategoryNames.Length)
                .ToDictionary(g => g.Key, g => new EventCategory { Id = g.Key, Name = CategoryNames[g.Key - 1], Events = g.ToArray() });
        }

        private static Dictionary<int, EventCategory> GetEventCategories()
        {
            return Categorize(Enum.GetValues(typeof(eEventCategory)).Cast<eEventCategory>());
        }

        /// <summary>
        /// The panels' own events: every category but the DVR, PC and recording ones, which the
        /// server and the cameras make.
        /// </summary>
        private static Dictionary<int, EventCategory> PanelGetEventCategories()
        {
            var panelOnly = GetEventCategories();
            panelOnly.Remove(1);
            panelOnly.Remove(6);
            panelOnly.Remove(7);
            return panelOnly;
        }
    }
}
