/*
 * Decides whether an entity may be placed on the map by looking for an existing item control with
 * the same ID and a matching kind. IsAbleToAdd scans the child controls. It hands the kind test to
 * IsSameEntity, which pairs each info type with its item control type.
 */
using System;
using System.Linq;

using Brarenix.Musketeer.Shared.ACEntities;
using RILShared = Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// This class holds all the Helper Functions(static) of SmControl class
    /// </summary>
    partial class SmControl
    {
        #region Helper Functions

        /// <summary>
        /// Inquire if the Map contains the entity that was just added
        /// </summary>
        /// <param name="baseEntityInfo"></param>
        /// <returns></returns>
        private bool IsAbleToAdd(BaseEntityInfo baseEntityInfo)
        {
            try
            {

                // An entity counts as present only if both the ID and the kind match, so a door
                // and a reader that share an ID can both be placed. If the cast or the check
                // throws, the error is logged and the method still returns true.
                if (Controls.Cast<SmItemControl>().Any(cntrl => baseEntityInfo.ID == cntrl.EntityID
                                                                && IsSameEntity(baseEntityInfo, cntrl)))
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
            return true;
        }

        /// <summary>
        /// The checks run in the order shown, and the first matching info type decides. If the
        /// control type differs, the result is false without trying the later branches.
        /// </summary>
        private static bool IsSameEntity(BaseEntityInfo baseEntityInfo, SmItemControl smItemControl)
        {
            if (baseEntityInfo is CameraVallaFenInfo)
            {
                if (smItemControl is SmItemCamera)
                {
                    return true;
                }
            }
            else if (baseEntityInfo is DoorInfo)
            {
                if (smItemControl is SmItemDoor)
                {
                    return true;
                }
            }
            else if (baseEntityInfo is InOutInfo)
            {
                // InOutInfo splits on eInfType: ieINPUT pairs with SmItemInput, and any other
                // value pairs with SmItemOutput.
                if (((InOutInfo)baseEntityInfo).eInfType == eInfoType.ieINPUT)
                {
                    if (smItemControl is SmItemInput)
                    {
                        return true;
                    }
                }
                else if (smItemControl is SmItemOutput)
                {
                    return true;
                }
            }
            else if (baseEntityInfo is BasePanelInfo)
            {
                if (smItemControl is SmItemPanel)
                {
                    return true;
                }
            }
            else if (baseEntityInfo is ReaderInfo)
            {
                if (smItemControl is SmItemReader)
                {
                    return true;
                }
            }
            else if (baseEntityInfo is StatusMapInfo)
            {
                if (smItemControl is SmItemStatusMap)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
