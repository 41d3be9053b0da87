/*
 * Keeps one controller per terminal ID, in separate 8000-series and 9000-series dictionaries, and
 * routes add, update and delete requests to the controller of the matching family. Start stops the
 * existing controllers and rebuilds both dictionaries from the terminals stored in the database.
 * Stop halts each controller and empties both dictionaries. Adding respects a per-family limit
 * read from the database. Removal stops the controller and resets its device before dropping it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarenix.Bio.Service;
using Brarenix.Bio.Core;
using Brarenix.Bio.Data;
using System.Threading;

namespace Brarenix.Bio.Terminal
{
    public sealed class TerminalsManager : ITerminalsManager
    {
        /// <summary>
        /// Single shared instance; the constructor is private.
        /// </summary>
        public static ITerminalsManager Instance { get; } = new TerminalsManager();
        /// <summary>
        /// Resolved from the service locator on every access rather than cached.
        /// </summary>
        private IBioDBService BioDBService => BioServiceLocator.Instance.Resolve<IBioDBService>();
        private IBioLogger BioLogger { get; set; }
        private Dictionary<Int32, Terminal8000Controller> Terminals8000 { get; set; } = new Dictionary<Int32, Terminal8000Controller>();
        private Dictionary<Int32, Terminal9000Controller> Terminals9000 { get; set; } = new Dictionary<Int32, Terminal9000Controller>();
        private TerminalsManager()
        {
            BioLogger = BioServiceLocator.Instance.Resolve<IBioLogger>();
        }
        public void Start()
        {
            // Existing controllers are stopped first, then the caller blocks for five seconds
            // before terminals are reloaded.
            this.Stop();
            Thread.Sleep(5000);
            BioLogger.Debug("Initializing terminals manager");
            SetBioAuthentication();
            TerminalInfo[] terminals = BioDBService.GetTerminals();
            foreach (TerminalInfo Info in terminals)
            {
                // Terminals loaded at start are added without a reset call here.
                this.AddTerminal(Info, false);
            }
        }
        public void Stop()
        {
            
            BioLogger.Debug("Stop terminals manager");
            if(Terminals8000.Any())
            {
                BioLogger.Debug(String.Format("Clearing old {0} terminals ...",Terminals8000.Count));
                foreach(Terminal8000Controller terminal in Terminals8000.Values)
                {
                    terminal.Stop();   
                }
            }
            Terminals8000.Clear();

            if (Terminals9000.Any())
            {
                BioLogger.Debug(String.Format("Clearing old {0} terminals ...",Terminals9000.Count));
                foreach(Terminal9000Controller terminal in Terminals9000.Values)
                {
                    terminal.Stop();   
                }
            }
            Terminals9000.Clear();
        }
        public void SetBioAuthentication()
        {
        }
        /// <summary>
        /// Terminals added through this public entry also get their device reset.
        /// </summary>
        public void AddTerminal(TerminalInfo Info)
        {
            AddTerminal(Info, true);
        }
        private void AddTerminal(TerminalInfo Info, Boolean shouldResetTerminal)
        {
            // The limit applies to each family on its own. With a limit of 3 and three 9000-series
            // controllers, 3 < 4 rejects the fourth, and 8000-series controllers are not counted
            // against it.
            var limit = BioDBService.GetTerminalsLimit();
            switch (Info.Type)
            {
                case TerminalFamily.SIGMA:
                    if (limit < Terminals8000.Count+1)
                    {
                        BioLogger.Debug(String.Format("reached terminal limit of {0}/{1} 8000 series terminals!" ,Terminals8000.Count,limit));
                        return;
                    }
                    Terminal8000Controller terminal8000 = new Terminal8000Controller(Info);
                    if (shouldResetTerminal)
                    {
                        terminal8000.ResetTerminal();
                    }
                    BioLogger.Debug(String.Format("Adding new terminal {0}, {1} ...", terminal8000.ID,terminal8000.Description));
                    Terminals8000[terminal8000.ID] = terminal8000;
                    break;
                case TerminalFamily.SIGMA_9K:
                    if (limit < Terminals9000.Count +1)
                    {
                        BioLogger.Debug(String.Format("reached terminal limit of {0}/{1} 9000 series terminals!" ,Terminals9000.Count,limit));
                        return;
                    }
                    // Constructing the controller applies its settings and starts its worker when
                    // the terminal is enabled; the optional reset comes after that. Storing by
                    // indexer replaces any existing controller with the same ID.
                    Terminal9000Controller terminal9000 = new Terminal9000Controller(Info);
                    if (shouldResetTerminal)
                    {
                        terminal9000.ResetTerminal();
                    }
                    BioLogger.Debug(String.Format("Adding new terminal {0}, {1} ...", terminal9000.ID, terminal9000.Description));
                    Terminals9000[terminal9000.ID] = terminal9000;
                    break;
            }
        }

        /// <summary>
        /// When an ID is not known, no controller is looked up and running terminals are left
        /// untouched. The result is null if the ID is missing.
        /// </summary>
        private ITerminalController GetTerminalByID(Int32 Id, TerminalFamily family)
        {
            switch (family)
            {
                case TerminalFamily.SIGMA:
                    if (!Terminals8000.ContainsKey(Id))
                    {
                        return null;
                    }
                    Terminals8000.TryGetValue(Id, out var terminal8000);
                    return terminal8000;
                case TerminalFamily.SIGMA_9K:
                    if (!Terminals9000.ContainsKey(Id))
                    {
                        return null;
                    }
                    Terminals9000.TryGetValue(Id,  out var terminal9000);
                    return terminal9000;
                default:
                    return null;
            }

        }
        public void UpdateTerminal(TerminalInfo Info)
        {
            // An unknown ID returns before anything is logged. A known controller receives the
            // whole new info and decides itself what to reset or restart.
            switch (Info.Type)
            {
                case TerminalFamily.SIGMA:
                       var terminal8000 = GetTerminalByID(Info.ID, TerminalFamily.SIGMA);
                        if (terminal8000 == null)
                    {
                        return;
                    }
                    terminal8000.UpdateTerminalInfo(Info);
                    break;
                case TerminalFamily.SIGMA_9K:
                        var terminal9000 = GetTerminalByID(Info.ID, TerminalFamily.SIGMA_9K);
                        if(terminal9000==null)
                    {
                        return;
                    }
                        

                    terminal9000.UpdateTerminalInfo(Info);
                    break;
            }
            // Also reached for a family with no case, where nothing was updated.
            BioLogger.Debug(String.Format("Updating terminal {0}, {1} ...", Info.ID, Info.Description));
        }
        public void DeleteTerminal(Int32 Id, TerminalFamily family)
        {
            ITerminalController terminal = GetTerminalByID(Id, family);
            if (terminal == null)
            {
                return;
            }

            // The controller is stopped before its device is reset, then dropped from its
            // dictionary. The interface has no ID or Description, so the log casts to the concrete
            // type.
            terminal.Stop();
            terminal.ResetTerminal();
            if (family == TerminalFamily.SIGMA)
            {
                BioLogger.Debug(String.Format("Removing terminal {0}, {1} ...",((Terminal8000Controller)terminal).ID, ((Terminal8000Controller)terminal).Description));
                Terminals8000.Remove(Id);
            }
            else if (family == TerminalFamily.SIGMA_9K)
            {
                BioLogger.Debug(String.Format("Removing terminal {0}, {1} ...",((Terminal9000Controller)terminal).ID, ((Terminal9000Controller)terminal).Description));
                Terminals9000.Remove(Id);
            }
                    
        }
    }
}
