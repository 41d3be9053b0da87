/*
 * Gives the rest of the client one static method per server operation for HikVision and Dahua
 * video, cards, colour, company details, departments, doors, door warnings and employees. Nearly
 * every method builds a new frmServerRequest and stores a lambda in its dlgRequest; the lambda
 * calls the matching method on ServiceConsumptionObject.PoolingServiceHandling.Instance._service.
 * The method then passes the form to ShowOwnedDialog and casts objResult to its return type before
 * the using block disposes the form. Operations with no server result wrap the call so the lambda
 * returns null, and their wrappers return nothing. The two recording-event inserts catch and log
 * every exception and return null, while the two mass inserts that take accgrp call the service
 * directly with no form.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.ServiceModel;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;


namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest : LocalizableForm
    {
        #region HikVisionCamera

        #region NEW
        /// <summary>
        /// Returns the int that InsertCamera's answer holds in objResult once ShowOwnedDialog
        /// returns; cam is captured by the lambda and passed through unchanged. The (int) cast
        /// unboxes, so a null or non-int objResult throws here and nothing in this method catches
        /// it.
        /// </summary>
        public static int HikVisionCamera_InsertHikVisionCamera(HikVisionCameraInfo cam)
        {
            // The form serves this single request only. The return expression reads objResult
            // before the using block disposes the form, so the value is taken while the form is
            // still alive.
            using (var frmServerRequest = new frmServerRequest())
            {
                // The lambda only captures cam; the service call happens when the form invokes
                // dlgRequest, not at this assignment.
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertHikVisionCamera(cam); ;
                ShowOwnedDialog(frmServerRequest);
                return (int)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Unlike the plain wrappers, a failure anywhere in building the form, the dialog or the
        /// cast is logged and turned into null. Callers must treat null as either a failed request
        /// or a null server answer, because the two cannot be told apart here.
        /// </summary>
        public static EventPanelInfo mProtocol_InsertEventHikVisionRecording(EventPanelInfo ev)
        {
            try
            {
                using (var frmServerRequest = new frmServerRequest())
                {
                    frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertEventHikVisionRecording(ev); ;
                    ShowOwnedDialog(frmServerRequest);
                    // This is a reference cast: a null objResult comes back as null without
                    // throwing, while an object of another type raises InvalidCastException, which
                    // the catch below logs.
                    return (EventPanelInfo)frmServerRequest.objResult;
                }
            }
            catch (Exception ex)
            {
                // Logging comes before returning null so the cause is kept even though the caller
                // only sees null.
                RILCommonDebug.ErrorLog(ex);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Calls the shared GetFreeID service method with LastInterfaces.HikVisionCamera.
        /// Cards_GetFreeID and Departments_GetFreeID make the same call with another LastInterfaces
        /// value, and all three unbox the answer as int.
        /// </summary>
        public static int HikVisionCamera_GetFreeID()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.HikVisionCamera); ;
                ShowOwnedDialog(frmServerRequest);
                return (int)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Unboxes objResult as bool, so a null result throws instead of reading as false.
        /// </summary>
        public static bool HikVisionCamera_HasHikVisionCameras()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.HasHikVisionCameras(); ;
                ShowOwnedDialog(frmServerRequest);
                return (bool)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// UpdateHikVisionCamera has no result, so the lambda returns null to fit dlgRequest. This
        /// method reads nothing back and returns as soon as ShowOwnedDialog does.
        /// </summary>
        public static void HikVisionCamera_UpdateHikVisionCamera(HikVisionCameraInfo cam)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateHikVisionCamera(cam); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Only the id goes to DeleteHikVisionCamera. As in every void wrapper here, objResult is
        /// never read, so whatever the form stores is dropped.
        /// </summary>
        public static void HikVisionCamera_DeleteHikVisionCamera(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteHikVisionCamera(id); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        #endregion

        #region DahuaServer

        /// <summary>
        /// Forwards the whole info object to the service method IsDauaAddressUnique and unboxes its
        /// bool, so a null objResult throws.
        /// </summary>
        public static bool DahuaServer_IsAddressUnique(DahuaServerInfo info)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.IsDauaAddressUnique(info); ;
                ShowOwnedDialog(frmServerRequest);
                return (bool)frmServerRequest.objResult;
            }
        }

        #endregion
        #region DahuaCamera

        /// <summary>
        /// Sends info, cmd and dur unchanged to DoDahuaCommand in one request and reads no result
        /// back; dur travels as a TimeSpan, not as a count of units.
        /// </summary>
        public static void DahuaServer_DoDahuaCommand(DahuaCameraInfo info, eDahuaCommand cmd, TimeSpan dur)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DoDahuaCommand(info, cmd, dur); return null; };;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Has the same catch, log and return-null shape as
        /// mProtocol_InsertEventHikVisionRecording, but calls InsertEventDahuaRecording. Keep the
        /// two in step if the error handling changes.
        /// </summary>
        public static EventPanelInfo DahuaCamera_InsertEventDahuaRecording(EventPanelInfo ev)
        {
            try
            {
                using (var frmServerRequest = new frmServerRequest())
                {
                    frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertEventDahuaRecording(ev);
                    ShowOwnedDialog(frmServerRequest);
                    return (EventPanelInfo) frmServerRequest.objResult;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return null;
            }
        }

        #endregion

        #region Cards

        /// <summary>
        /// Returns the CardInfo array from GetFreeCards. The reference cast lets a null answer
        /// through, so callers should handle null as well as an empty array.
        /// </summary>
        public static CardInfo[] Cards_GetFreeCards()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeCards(); ;
                ShowOwnedDialog(frmServerRequest);
                return (CardInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Calls MassInsertCardsWithAccGrp straight on the service with no frmServerRequest. It
        /// runs synchronously on the calling thread with no dialog, and any exception from the
        /// service reaches the caller, since nothing here catches it.
        /// </summary>
        public static CardInfo[] Cards_MassInsertCards(CardInfo[] infos, int accgrp)
        {
            return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.MassInsertCardsWithAccGrp(infos, accgrp);
        }

        /// <summary>
        /// This overload, without accgrp, goes through the dialog and calls MassInsertCards
        /// instead, so the two overloads reach different service methods and handle errors
        /// differently.
        /// </summary>
        public static CardInfo[] Cards_MassInsertCards(CardInfo[] infos)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.MassInsertCards(infos); ;
                ShowOwnedDialog(frmServerRequest);
                return (CardInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Unboxes the int that InsertCard returns, so a null objResult throws.
        /// </summary>
        public static int Cards_InsertCard(CardInfo info)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertCard(info); ;
                ShowOwnedDialog(frmServerRequest);
                return (int)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Forwards usr to GetCardsByUser and casts the answer to CardInfo[]; null passes through.
        /// </summary>
        public static CardInfo[] Cards_GetCardsByUser(int usr)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardsByUser(usr); ;
                ShowOwnedDialog(frmServerRequest);
                return (CardInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// The answer is a jagged array whose inner layout is set by GetCardsFreeAndByUser. This
        /// wrapper only casts it, so a null outer or inner array reaches the caller as it is.
        /// </summary>
        public static CardInfo[][] Cards_GetCardsFreeAndByUser(int usr)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardsFreeAndByUser(usr); ;
                ShowOwnedDialog(frmServerRequest);
                return (CardInfo[][])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Sends info to UpdateCard; the form's objResult is never read, so the caller gets no
        /// status from this wrapper.
        /// </summary>
        public static void Cards_UpdateCard(CardInfo info)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateCard(info); return null; };;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Sends the whole infos array in a single MassUpdateCards request instead of one request
        /// per card.
        /// </summary>
        public static void Cards_MassUpdateCards(CardInfo[] infos)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.MassUpdateCards(infos); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Makes the same GetFreeID call as the camera and department wrappers, selected here with
        /// LastInterfaces.Cards.
        /// </summary>
        public static int Cards_GetFreeID()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.Cards); ;
                ShowOwnedDialog(frmServerRequest);
                return (int)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Deletes one card by id; Cards_DeleteCards below sends many ids in a single DeleteCards
        /// call.
        /// </summary>
        public static void Cards_DeleteCard(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteCard(id); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Passes the cards array to DeleteCards in one request. No check is made here, so an empty
        /// or null array is sent on as it is.
        /// </summary>
        public static void Cards_DeleteCards(int[] cards)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteCards(cards); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Forwards both the cards array and id to MarkCardsAsShown in a single call and reads
        /// nothing back.
        /// </summary>
        public static void Cards_MarkCardsAsShown(int[] cards, int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.MarkCardsAsShown(cards, id); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// card is a ulong and site an int, and both go to CardExist unchanged. The bool answer is
        /// unboxed, so a null objResult throws.
        /// </summary>
        public static bool Cards_CardExist(ulong card, int site)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.CardExist(card, site); ;
                ShowOwnedDialog(frmServerRequest);
                return (bool)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Despite the plural name, this returns a single CardInfo cast from objResult. Which card,
        /// if any, comes back is decided by CardsExist, and a null answer passes through as null.
        /// </summary>
        public static CardInfo Cards_CardsExist(CardInfo[] cards)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.CardsExist(cards); ;
                ShowOwnedDialog(frmServerRequest);
                return (CardInfo)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Forwards all five values unchanged to GetCardByCodes, with eCardType kept as a byte, and
        /// casts the answer to one CardInfo; null passes through.
        /// </summary>
        public static CardInfo Cards_GetCardByCodes(ulong card, int site, byte eCardType, int iFacilityCodeSecond, int iIssueNumber)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardByCodes(card, site, eCardType, iFacilityCodeSecond, iIssueNumber); ;
                ShowOwnedDialog(frmServerRequest);
                return (CardInfo)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Sends startID and quan together with the type, site, second facility and issue values in
        /// one GetIfCardsFree request, and unboxes a single bool for the whole request.
        /// </summary>
        public static bool Cards_GetIfCardsFree(ulong startID, int quan, byte eCardType, int iSiteCode, int iFacilityCodeSecond, int iIssueNumber)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetIfCardsFree(startID, quan, eCardType, iSiteCode, iFacilityCodeSecond, iIssueNumber); ;
                ShowOwnedDialog(frmServerRequest);
                return (bool)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Fetches the card list with no filter argument and casts it to CardInfo[]; null passes
        /// through.
        /// </summary>
        public static CardInfo[] Cards_GetCards()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCards(); ;
                ShowOwnedDialog(frmServerRequest);
                return (CardInfo[])frmServerRequest.objResult;
            }
        }
        #endregion

        #region Color

        /// <summary>
        /// Takes no arguments and casts the answer from GetColor to one ColorInfo, which may be
        /// null.
        /// </summary>
        public static ColorInfo Color_GetColor()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetColor(); ;
                ShowOwnedDialog(frmServerRequest);
                return (ColorInfo)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Sends info to UpdateColor and reads no result back.
        /// </summary>
        public static void Color_UpdateColor(ColorInfo info)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateColor(info); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        #endregion

        #region CompanyDetails

        /// <summary>
        /// Takes no arguments and casts the answer from GetCompanyDetails to a CompanyDetailsInfo,
        /// which may be null.
        /// </summary>
        public static CompanyDetailsInfo CompanyDetails_GetCompanyDetails()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCompanyDetails(); ;
                ShowOwnedDialog(frmServerRequest);
                return (CompanyDetailsInfo)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Sends info to UpdateCompanyDetails; the form's objResult is never read here.
        /// </summary>
        public static void CompanyDetails_UpdateCompanyDetails(CompanyDetailsInfo info)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateCompanyDetails(info); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        #endregion

        #region Department

        /// <summary>
        /// Passes vis straight to GetDepartment; the array cast lets a null answer through.
        /// </summary>
        public static DepartmentInfo[] Departments_GetDepartment(bool vis)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDepartment(vis); ;
                ShowOwnedDialog(frmServerRequest);
                return (DepartmentInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Returns the int array from GetDepartmentsWithCards as cast from objResult, which may be
        /// null.
        /// </summary>
        public static int[] Departments_GetDepartmentsWithCards()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDepartmentsWithCards(); ;
                ShowOwnedDialog(frmServerRequest);
                return (int[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Makes the shared GetFreeID call with LastInterfaces.Department and unboxes the int.
        /// </summary>
        public static int Departments_GetFreeID()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.Department); ;
                ShowOwnedDialog(frmServerRequest);
                return (int)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Sends info to UpdateDepartment and reads nothing back.
        /// </summary>
        public static void Departments_UpdateDepartment(DepartmentInfo info)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateDepartment(info); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Unboxes the int that InsertDepartment returns, so a null objResult throws.
        /// </summary>
        public static int Departments_InsertDepartment(DepartmentInfo info)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertDepartment(info); ;
                ShowOwnedDialog(frmServerRequest);
                return (int)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Only the id goes to DeleteDepartment; no result is read.
        /// </summary>
        public static void Departments_DeleteDepartment(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteDepartment(id); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Casts the GetDepartmentById answer to one DepartmentInfo, so null passes through.
        /// </summary>
        public static DepartmentInfo Departments_GetDepartmentById(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDepartmentById(id); ;
                ShowOwnedDialog(frmServerRequest);
                return (DepartmentInfo)frmServerRequest.objResult;
            }
        }
        #endregion

        #region Doors
        /// <summary>
        /// Takes a long id, while every other id in this class is an int, and passes it with
        /// LastInterfaces.Doors to the shared HasAlarms call. The bool is unboxed, so a null
        /// objResult throws.
        /// </summary>
        public static bool Doors_HasAlarms(long id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.HasAlarms(id, LastInterfaces.Doors); ;
                ShowOwnedDialog(frmServerRequest);
                return (bool)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Takes no arguments and casts the GetDoorAvailable answer to DoorInfo[]; null passes
        /// through.
        /// </summary>
        public static DoorInfo[] Doors_GetDoorAvailable()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDoorAvailable(); ;
                ShowOwnedDialog(frmServerRequest);
                return (DoorInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Forwards operID to GetDoorAvailableByOperator and casts the array answer.
        /// </summary>
        public static DoorInfo[] Doors_GetDoorAvailableByOperator(int operID)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDoorAvailableByOperator(operID); ;
                ShowOwnedDialog(frmServerRequest);
                return (DoorInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Forwards id to GetDoorsByNetwork and casts the answer to DoorInfo[].
        /// </summary>
        public static DoorInfo[] Doors_GetDoorsByNetwork(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDoorsByNetwork(id); ;
                ShowOwnedDialog(frmServerRequest);
                return (DoorInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Forwards id to GetDoorsByPanel and casts the answer to DoorInfo[].
        /// </summary>
        public static DoorInfo[] Doors_GetDoorsByPanel(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDoorsByPanel(id); ;
                ShowOwnedDialog(frmServerRequest);
                return (DoorInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Forwards id to GetDoorsFirstPersonByPanel; the array cast lets null through.
        /// </summary>
        public static DoorInfo[] Doors_GetDoorsFirstPersonByPanel(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDoorsFirstPersonByPanel(id); ;
                ShowOwnedDialog(frmServerRequest);
                return (DoorInfo[])frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Sends num, pnl and inter in one UpdateDoorInterlock call, so only that flag travels, not
        /// a whole DoorInfo as in Doors_UpdateDoor.
        /// </summary>
        public static void Doors_UpdateDoorInterlock(int num, int pnl, bool inter)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateDoorInterlock(num, pnl, inter); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Sends the full DoorInfo to UpdateDoor and reads nothing back.
        /// </summary>
        public static void Doors_UpdateDoor(DoorInfo info)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateDoor(info); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Casts the GetDoorById answer to one DoorInfo, which may be null.
        /// </summary>
        public static DoorInfo Doors_GetDoorById(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDoorById(id); ;
                ShowOwnedDialog(frmServerRequest);
                return (DoorInfo)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Fetches all doors with no filter and casts the answer to DoorInfo[].
        /// </summary>
        public static DoorInfo[] Doors_GetDoors()
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDoors(); ;
                ShowOwnedDialog(frmServerRequest);
                return (DoorInfo[])frmServerRequest.objResult;
            }
        }

        #endregion

        #region DoorWarning

        /// <summary>
        /// Unboxes the int that InsertDoorWarning returns, so a null objResult throws.
        /// </summary>
        public static int DoorWarning_InsertDoorWarning(DoorWarningInfo DoorWarning)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertDoorWarning(DoorWarning); ;
                ShowOwnedDialog(frmServerRequest);
                return (int)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Looks a warning up by both the door id and the tPC string and casts the answer to one
        /// DoorWarningInfo, which may be null.
        /// </summary>
        public static DoorWarningInfo DoorWarning_GetDoorWarningByDoorAndPC(int id, string tPC)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetDoorWarningByDoorAndPC(id, tPC); ;
                ShowOwnedDialog(frmServerRequest);
                return (DoorWarningInfo)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Sends DoorWarning to UpdateDoorWarning and reads no result back.
        /// </summary>
        public static void DoorWarning_UpdateDoorWarning(DoorWarningInfo DoorWarning)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateDoorWarning(DoorWarning); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }

        /// <summary>
        /// Only the id goes to DeleteDoorWarning; no result is read.
        /// </summary>
        public static void DoorWarning_DeleteDoorWarning(int id)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => { ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteDoorWarning(id); return null; }; ;
                ShowOwnedDialog(frmServerRequest);
            }
        }
        #endregion

        #region Employees

        /// <summary>
        /// Passes pic together with idEmpNum to GetEmployeeByNumber; the cast lets a null
        /// EmployeeInfo through.
        /// </summary>
        public static EmployeeInfo Employees_GetEmployeeByNumber(int idEmpNum, bool pic)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeeByNumber(idEmpNum, pic); ;
                ShowOwnedDialog(frmServerRequest);
                return (EmployeeInfo)frmServerRequest.objResult;
            }
        }

        /// <summary>
        /// Like the accgrp card overload, this calls MassInsertEmployees directly with no
        /// frmServerRequest, so it runs synchronously on the calling thread and any exception
        /// reaches the caller. Note that the result is an int array, not EmployeeInfo objects.
        /// </summary>
        public static int[] Employees_MassInsertEmployees(EmployeeInfo[] infos, int accgrp)
        {
            return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.MassInsertEmployees(infos, accgrp);
        }

        /// <summary>
        /// Forwards dep to GetIfEmployeesInDep and unboxes the bool, so a null objResult throws.
        /// </summary>
        public static bool Employees_GetIfEmployeesInDep(int dep)
        {
            using (var frmServerRequest = new frmServerRequest())
            {
                frmServerRequest.dlgRequest = () => ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetIfEmployeesInDep(dep); ;
                ShowOwnedDialog(frmServerRequest);
                return (bool)frmServerRequest.objResult;
            }
        }
        #endregion
    }
}
