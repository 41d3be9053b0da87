using System.Collections.Generic;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The vehicle makers and their models as the server keeps them (one row per maker and model).
    /// The maker names are read once and kept; the models are read per maker when asked.
    /// </summary>
    internal sealed class ManufactorBrandModule
    {
        private List<string> manufactors;

        /// <summary>
        /// Reads the maker names from the server.
        /// </summary>
        public IList<string> GetManufactors()
        {
            manufactors = new List<string>(frmServerRequest.VehicleManufactor_GetManufactorsName() ?? new string[0]);
            return manufactors;
        }

        /// <summary>
        /// The maker names known here (read from the server the first time).
        /// </summary>
        public IList<string> GetExisitingManufactores()
        {
            return manufactors ?? GetManufactors();
        }

        public IList<string> GetModels(string pMaker)
        {
            VehicleManufactorInfo info = string.IsNullOrEmpty(pMaker) ? null : frmServerRequest.VehicleManufactor_GetManufactorByName(pMaker);
            return info == null || info.Models == null ? new List<string>() : info.Models.Where(m => !string.IsNullOrEmpty(m)).ToList();
        }

        public IList<string> GetExisitngModels(string pMaker)
        {
            return GetModels(pMaker);
        }

        /// <summary>
        /// Adds a maker with its models; false if the maker is already there.
        /// </summary>
        public bool AddManuafactor(string pMaker, params string[] pModels)
        {
            if (GetExisitingManufactores().Contains(pMaker))
                return false;
            Store(pMaker, pModels);
            manufactors.Add(pMaker);
            return true;
        }

        public bool AddModel(string pMaker, string pModel)
        {
            IList<string> models = GetModels(pMaker);
            if (models.Contains(pModel))
                return false;
            models.Add(pModel);
            Replace(pMaker, pMaker, models);
            return true;
        }

        public bool EditManufactor(string pOldMaker, string pNewMaker)
        {
            if (GetExisitingManufactores().Contains(pNewMaker) || !manufactors.Contains(pOldMaker))
                return false;
            Replace(pOldMaker, pNewMaker, GetModels(pOldMaker));
            manufactors[manufactors.IndexOf(pOldMaker)] = pNewMaker;
            return true;
        }

        public bool EditModel(string pMaker, string pOldModel, string pNewModel)
        {
            IList<string> models = GetModels(pMaker);
            int index = models.IndexOf(pOldModel);
            if (index < 0 || models.Contains(pNewModel))
                return false;
            models[index] = pNewModel;
            Replace(pMaker, pMaker, models);
            return true;
        }

        /// <summary>
        /// Sets the maker's models to the given ones.
        /// </summary>
        public bool EditModel(string pMaker, string[] pModels)
        {
            Replace(pMaker, pMaker, pModels);
            return true;
        }

        public bool RemoveManufactor(string pMaker)
        {
            frmServerRequest.VehicleManufactor_DeleteManufactor(pMaker);
            GetExisitingManufactores().Remove(pMaker);
            return true;
        }

        public bool RemoveModel(string pMaker, string pModel)
        {
            IList<string> models = GetModels(pMaker);
            if (!models.Remove(pModel))
                return false;
            Replace(pMaker, pMaker, models);
            return true;
        }

        /// <summary>
        /// The server updates rows by ID and each model row has its own, so the maker's rows are
        /// written again.
        /// </summary>
        private static void Replace(string pOldMaker, string pNewMaker, IEnumerable<string> pModels)
        {
            frmServerRequest.VehicleManufactor_DeleteManufactor(pOldMaker);
            Store(pNewMaker, pModels);
        }

        private static void Store(string pMaker, IEnumerable<string> pModels)
        {
            List<string> models = (pModels ?? new string[0]).Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList();
            // A maker is a row with its model, so one without models keeps an empty model.
            if (models.Count == 0)
                models.Add(string.Empty);
            frmServerRequest.VehicleManufactor_InsertMaufactor(new VehicleManufactorInfo { ManufactorNameInfo = pMaker, Models = models });
        }
    }

    /// <summary>
    /// Checks of the maker and model boxes.
    /// </summary>
    internal static class ManufactorBrandViewController<T> where T : System.Windows.Forms.Control
    {
        /// <summary>
        /// True when every control has text (the name says what it guards against).
        /// </summary>
        public static bool CheckIfControllerTextEmpty(params T[] pControls)
        {
            return pControls.All(c => !string.IsNullOrEmpty(c.Text));
        }
    }
}
