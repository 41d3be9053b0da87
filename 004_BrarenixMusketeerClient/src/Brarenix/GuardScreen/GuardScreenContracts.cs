using System;
using Brarenix.VMS.Wpf.Common;

namespace Brarenix.GuardScreen
{
    /// <summary>The guard screen's door button, served by the host.</summary>
    public interface IGuardScreenToolbarService : IOpenDoorToolbarService
    {
    }

    /// <summary>Hands the guard screen the access events and connection changes of the host.</summary>
    public interface IGuradScreenEventsProvider
    {
        Action<GuradScreenUserEventDTO> AccessEvent { get; set; }

        Action<SystemStatusEventDTO> ConnectionEvent { get; set; }
    }

    /// <summary>Gives the guard screen its texts by key; null for an unknown key.</summary>
    public interface IGuradScreenLocalizationProvider
    {
        string Localize(string name);
    }

    /// <summary>When and what happened in one access event.</summary>
    public class GuradScreenEventDTO
    {
        public DateTime Date { get; set; }

        public string Description { get; set; }

        public string EventDescription { get; set; }
    }

    /// <summary>One access event with the user it names, as the guard screen shows it.</summary>
    public class GuradScreenUserEventDTO
    {
        public GuradScreenEventDTO EventDetails { get; set; }

        public int UserNumber { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Department { get; set; }

        public string AccessGroup { get; set; }

        public bool AccessGranted { get; set; }

        public bool AccessDenied { get; set; }

        public bool Handicapped { get; set; }

        public bool Extended { get; set; }

        public byte[] Pic { get; set; }

        public string Antipassback { get; set; }

        public string OutputGroup { get; set; }
    }

    /// <summary>Whether the host is connected to its server, and the text to show for it.</summary>
    public class SystemStatusEventDTO
    {
        public bool Connected { get; set; }

        public string Status { get; set; }
    }

    /// <summary>
    /// Holds the services the host registers before it opens the guard screen.
    /// </summary>
    public sealed class GuardScreenServicesProvider
    {
        public static GuardScreenServicesProvider Instance { get; } = new GuardScreenServicesProvider();

        public IGuardScreenToolbarService ToolbarService { get; private set; }

        public IGuradScreenEventsProvider EventsProvider { get; private set; }

        public IGuradScreenLocalizationProvider LocalizationProvider { get; private set; }

        public void RegisterGuardScreenToolbar(IGuardScreenToolbarService service)
        {
            ToolbarService = service;
        }

        /// <summary>A new provider replaces the old one, which is disposed when it can be.</summary>
        public void RegisterGuardScreenEventsProvider(IGuradScreenEventsProvider provider)
        {
            var old = EventsProvider as IDisposable;
            EventsProvider = provider;
            if (old != null && !ReferenceEquals(old, provider))
                old.Dispose();
        }

        public void RegisterGuardScreenLocalizationProvider(IGuradScreenLocalizationProvider provider)
        {
            LocalizationProvider = provider;
        }

        /// <summary>The localized text of a key, or the key itself when none is registered.</summary>
        public string Localize(string name)
        {
            return LocalizationProvider?.Localize(name) ?? name;
        }
    }
}
