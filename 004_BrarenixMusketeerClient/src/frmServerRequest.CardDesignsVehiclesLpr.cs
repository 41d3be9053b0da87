/*
 * Wraps remote service operations for card club designs, card design fields, card automations,
 * vehicle types, vehicles, vehicle manufacturers, the license, LPR cameras and servers, and
 * interlock groups, each in a static helper that runs the call through a frmServerRequest dialog.
 * Every helper follows the same sequence: create the dialog in a using block, store a
 * parameterless anonymous method in dlgRequest that calls one member of
 * ServiceConsumptionObject.PoolingServiceHandling.Instance._service, pass the dialog to
 * ShowOwnedDialog, then read dlg.objResult. The delegate must be assigned before ShowOwnedDialog,
 * and objResult is read only after it returns, still inside the using block.
 */
using System;

namespace Brarenix.Musketeer.Client
{
	public sealed partial class frmServerRequest :
		LocalizableForm
	{
		#region Functions
		/// <summary>
		/// Fetches the user card and card group records as an array. The cast of objResult is a
		/// reference cast, so if objResult is null this returns null instead of throwing.
		/// </summary>
		public static Brarenix.Musketeer.Shared.ACEntities.UserCardAndCardGroupInfo[] 
			UserCardAndCardGroup_GetUserCardAndCardGroups()
			{
				// The return expression is evaluated before the using block disposes the dialog,
				// so objResult is still readable when the cast runs.
				using (frmServerRequest dlg=new frmServerRequest())
				{
					// Assigning the anonymous method does not call the service;
					// GetUserCardAndCardGroups is only reached when something invokes dlgRequest.
					dlg.dlgRequest=
						delegate() {
											 return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetUserCardAndCardGroups();
										};
					// Nothing in this method writes objResult, so the cast on the next line relies
					// entirely on what objResult holds once ShowOwnedDialog returns.
					ShowOwnedDialog(dlg);
					return (Brarenix.Musketeer.Shared.ACEntities.UserCardAndCardGroupInfo[])dlg.objResult;
				}
			}
		/// <summary>
		/// Fetches every card club design as an array. A null objResult comes back as null, and a
		/// value of another type throws InvalidCastException at the cast.
		/// </summary>
		public static Brarenix.Musketeer.Shared.ACEntities.CardClubDesignInfo[] CardClubDesigns_GetCardClubDesign()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardClubDesign(); 
											};
					ShowOwnedDialog(dlg);
					return (Brarenix.Musketeer.Shared.ACEntities.CardClubDesignInfo[])dlg.objResult;
				}
			}
		/// <summary>
		/// Asks the server for an unused identifier for card club designs. The LastInterfaces
		/// member passed to the shared GetFreeID call selects the kind of record; the other
		/// GetFreeID helpers differ only in that member.
		/// </summary>
		public static int CardClubDesigns_GetFreeID()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {
											  return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces.CardClubDesign); 
										};
					ShowOwnedDialog(dlg);
					// Unboxing with (int) throws NullReferenceException if objResult is null, and
					// InvalidCastException if it holds a boxed value of any type other than int.
					return (int)dlg.objResult;
				}
			}
		/// <summary>
		/// Reports whether any card club designs exist. The Boolean unbox has no fallback: a null
		/// objResult throws rather than yielding false.
		/// </summary>
		public static Boolean CardClubDesigns_GetCardDesignsExist()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardClubDesignsExist();};
					ShowOwnedDialog(dlg);
					return ((Boolean)dlg.objResult);
				}
			}
		/// <summary>
		/// Sends a changed card club design to the server. Nothing is returned to the caller, and
		/// objResult is never read here.
		/// </summary>
		public static void CardClubDesigns_UpdateCardClubDesign(Brarenix.Musketeer.Shared.ACEntities.CardClubDesignInfo info)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {
								// info is captured by the anonymous method, so the object is read
								// when the delegate runs, not when it is assigned.
								ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateCardClubDesign(info);
								// The delegate has to return a value, so null is returned after
								// the call; this method ignores it.
								return null;
						};
					ShowOwnedDialog(dlg);
				}
			}
		/// <summary>
		/// Inserts a new card club design and returns whatever int InsertCardClubDesign produced,
		/// unboxed from objResult with the same null and type rules as the GetFreeID helpers.
		/// </summary>
		public static int CardClubDesigns_InsertCardClubDesign(Brarenix.Musketeer.Shared.ACEntities.CardClubDesignInfo info)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertCardClubDesign(info);
																};
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
				}
			}
		/// <summary>
		/// Deletes the card club design with the given id. The id is captured by the delegate and
		/// forwarded unchanged; no result is read.
		/// </summary>
		public static void CardClubDesigns_DeleteCardClubDesign(int id)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {
								ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteCardClubDesign(id); 
								return null; 
						};
					ShowOwnedDialog(dlg);
				}
			}
		/// <summary>
		/// Loads one card club design by id. If the server returns null for an unknown id, the
		/// reference cast passes that null on to the caller.
		/// </summary>
		public static Brarenix.Musketeer.Shared.ACEntities.CardClubDesignInfo CardClubDesigns_GetCardClubDesignById(int id)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {
											 return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardClubDesignById(id);
										};
					ShowOwnedDialog(dlg);
					return (Brarenix.Musketeer.Shared.ACEntities.CardClubDesignInfo)dlg.objResult;
				}
			}
		/// <summary>
		/// Fetches all card design fields as an array, cast by reference so a null objResult
		/// returns null.
		/// </summary>
		public static Brarenix.Musketeer.Shared.ACEntities.CardDesignFieldInfo[] 
			CardDesignField_GetCardDesignField()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardDesignField(); };
					ShowOwnedDialog(dlg);
					return (Brarenix.Musketeer.Shared.ACEntities.CardDesignFieldInfo[])dlg.objResult;
				}
			}
		/// <summary>
		/// Gets an unused identifier for card design fields by passing
		/// LastInterfaces.CardDesignField to GetFreeID.
		/// </summary>
		public static int CardDesignField_GetFreeID()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces.CardDesignField); };
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
				}
			}
		/// <summary>
		/// Calls the service's GetCardDesignsExist, which is a different member from the
		/// GetCardClubDesignsExist used by CardClubDesigns_GetCardDesignsExist; the Boolean unbox
		/// throws on null.
		/// </summary>
		public static Boolean CardDesignField_GetCardDesignsExist()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardDesignsExist();};
					ShowOwnedDialog(dlg);
					return ((Boolean)dlg.objResult);
				}
			}
		/// <summary>
		/// Pushes an edited card design field to the server; the delegate returns null and the
		/// result is discarded.
		/// </summary>
		public static void CardDesignField_UpdateCardDesignField(Brarenix.Musketeer.Shared.ACEntities.CardDesignFieldInfo info)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {
								ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateCardDesignField(info);
								return null;
						};
					ShowOwnedDialog(dlg);
				}
			}
		/// <summary>
		/// Inserts a card design field and hands back the int from InsertCardDesignField; a missing
		/// or non-int result throws at the unbox.
		/// </summary>
		public static int CardDesignField_InsertCardDesignField(Brarenix.Musketeer.Shared.ACEntities.CardDesignFieldInfo info)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertCardDesignField(info);
																};
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
				}
			}
		/// <summary>
		/// Removes a card design field by id without reading any result.
		/// </summary>
		public static void CardDesignField_DeleteCardDesignField(int id)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {
								ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteCardDesignField(id); 
								return null; 
						};
					ShowOwnedDialog(dlg);
				}
			}
		/// <summary>
		/// Loads a single card design field by id; a null server result stays null.
		/// </summary>
		public static Brarenix.Musketeer.Shared.ACEntities.CardDesignFieldInfo CardDesignField_GetCardDesignFieldById(int id)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardDesignFieldById(id);};
					ShowOwnedDialog(dlg);
					return (Brarenix.Musketeer.Shared.ACEntities.CardDesignFieldInfo)dlg.objResult;
				}
			}
		/// <summary>
		/// Fetches every card automation as an array.
		/// </summary>
		public static Brarenix.Musketeer.Shared.ACEntities.CardAutomationInfo[] 
			CardAutomations_GetCardAutomations()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardAutomations(); };
					ShowOwnedDialog(dlg);
					return (Brarenix.Musketeer.Shared.ACEntities.CardAutomationInfo[])dlg.objResult;
				}
			}
		/// <summary>
		/// Same element type as CardAutomations_GetCardAutomations but through
		/// GetCardAutomationsWithCards; exceptShown is forwarded unchanged, and how it filters is
		/// decided by the service.
		/// </summary>
		public static Brarenix.Musketeer.Shared.ACEntities.CardAutomationInfo[] CardAutomations_GetCardAutomationsWithCards(bool exceptShown)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardAutomationsWithCards(exceptShown); };
					ShowOwnedDialog(dlg);
					return (Brarenix.Musketeer.Shared.ACEntities.CardAutomationInfo[])dlg.objResult;
				}
			}
		/// <summary>
		/// Despite the Idn suffix, this calls GetCardAutomationById with the plain id and returns
		/// the single automation, or null if the server gives null.
		/// </summary>
		public static Brarenix.Musketeer.Shared.ACEntities.CardAutomationInfo CardAutomations_GetCardAutomationByIdn(int id)
		{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetCardAutomationById(id); };
					ShowOwnedDialog(dlg);
					return (Brarenix.Musketeer.Shared.ACEntities.CardAutomationInfo)dlg.objResult;
				}
			}
		/// <summary>
		/// Gets an unused identifier for card automations using LastInterfaces.CardAutomations.
		/// </summary>
		public static int CardAutomations_GetFreeID()
		{
			using (frmServerRequest dlg=new frmServerRequest())
			{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces.CardAutomations);};
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
			}
		}

		/// <summary>
		/// Sends an edited card automation to the server; info is captured by reference and nothing
		/// is returned.
		/// </summary>
		public static void CardAutomations_UpdateCardAutomation(Brarenix.Musketeer.Shared.ACEntities.CardAutomationInfo info)
		{
			using (frmServerRequest dlg=new frmServerRequest())
			{
					dlg.dlgRequest=
						delegate() {
										   ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateCardAutomation(info);
										   return null;
										};
					ShowOwnedDialog(dlg);
			}
		}
		/// <summary>
		/// Inserts a card automation and returns the int from InsertCardAutomation, unboxed from
		/// objResult.
		/// </summary>
		public static int CardAutomations_InsertCardAutomation(Brarenix.Musketeer.Shared.ACEntities.CardAutomationInfo info)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=delegate() {return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertCardAutomation(info);
									};
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
				}
			}
		/// <summary>
		/// Deletes a card automation by id; the delegate returns null and the result is ignored.
		/// </summary>
		public static void CardAutomations_DeleteCardAutomation(int id)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
					dlg.dlgRequest=
						delegate() {
										 ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteCardAutomation(id);
										 return null;
										};
					ShowOwnedDialog(dlg);
				}
			}
        /// <summary>
        /// Fetches all vehicle types through the service member GetVehicleType, which is singular
        /// in name but whose result is cast to a VehicleTypeInfo array here.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.VehicleTypeInfo[] 
            VehicleTypes_GetVehicleTypes()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetVehicleType(); };
					ShowOwnedDialog(dlg);
                    return (Brarenix.Musketeer.Shared.ACEntities.VehicleTypeInfo[])dlg.objResult;
				}
			}
        /// <summary>
        /// Loads one vehicle type through GetVehicleTypeById; the Idn suffix in the helper name
        /// does not change the argument passed.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.VehicleTypeInfo VehicleTypes_GetVehicleTypeByIdn(int id)
		{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetVehicleTypeById(id); };
					ShowOwnedDialog(dlg);
                    return (Brarenix.Musketeer.Shared.ACEntities.VehicleTypeInfo)dlg.objResult;
				}
			}
		/// <summary>
		/// Gets an unused identifier for vehicle types using LastInterfaces.VehicleType.
		/// </summary>
		public static int VehicleTypes_GetFreeID()
		{
			using (frmServerRequest dlg=new frmServerRequest())
			{
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces.VehicleType); };
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
			}
		}

        /// <summary>
        /// Sends an edited vehicle type to the server without reading any result.
        /// </summary>
        public static void VehicleTypes_UpdateVehicleType(Brarenix.Musketeer.Shared.ACEntities.VehicleTypeInfo info)
		{
			using (frmServerRequest dlg=new frmServerRequest())
			{
					dlg.dlgRequest=
						delegate() {
                                       ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateVehicleType(info);
										   return null;
										};
					ShowOwnedDialog(dlg);
			}
        }
        /// <summary>
        /// Inserts a vehicle type and returns the int produced by InsertVehicleType.
        /// </summary>
        public static int VehicleTypes_InsertVehicleType(Brarenix.Musketeer.Shared.ACEntities.VehicleTypeInfo info)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertVehicleType(info);
									};
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
				}
			}
        /// <summary>
        /// Deletes a vehicle type by id; no result is read.
        /// </summary>
        public static void VehicleTypes_DeleteVehicleType(int id)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate() {
                                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteVehicleType(id);
                                    return null;
                                };
                ShowOwnedDialog(dlg);
            }
        }

        /// <summary>
        /// Gets an unused identifier for vehicles using LastInterfaces.Vehicle.
        /// </summary>
        public static int Vehicle_GetFreeID()
		{
			using (frmServerRequest dlg=new frmServerRequest())
			{
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces.Vehicle); };
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
			}
		}		
        /// <summary>
        /// Forwards accessGroupId to GetVehiclesByVehicleAccessGroup and returns its result unboxed
        /// as a single int, not a list of vehicles; a null or non-int result throws.
        /// </summary>
        public static int Vehicle_GetVehiclesByVehicleAccessGroup(int accessGroupId)
		{
             using (frmServerRequest dlg=new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetVehiclesByVehicleAccessGroup(accessGroupId); };
                ShowOwnedDialog(dlg);
                return (int)dlg.objResult;
            }
        }
        /// <summary>
        /// Unlike Vehicle_GetFreeID, this calls the separate GetFreeIDSecond member with no
        /// LastInterfaces argument, so the two may yield different numbers.
        /// </summary>
        public static int Vehicle_GetFreeIDSecond()
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeIDSecond();};
                ShowOwnedDialog(dlg);
                return (int)dlg.objResult;
            }
        }		
		
        /// <summary>
        /// Fetches every vehicle as an array; a null objResult returns null.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.VehicleInfo[] 
            Vehicle_GetVehicles()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetVehicles(); };
					ShowOwnedDialog(dlg);
                    return (Brarenix.Musketeer.Shared.ACEntities.VehicleInfo[])dlg.objResult;
				}
			}
        /// <summary>
        /// Forwards id to GetIfVehicleInType and unboxes the answer as Boolean, throwing if
        /// objResult is null.
        /// </summary>
        public static Boolean Vehicle_GetIfVehicleInType(int id)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetIfVehicleInType(id); } ;
                ShowOwnedDialog(dlg);
                return (Boolean)dlg.objResult;
            }
        }
        /// <summary>
        /// Loads one vehicle by id; the reference cast lets a null server answer through as null.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.VehicleInfo Vehicle_GetVehicleById(int id)
		{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetVehicleById(id); };
					ShowOwnedDialog(dlg);
                    return (Brarenix.Musketeer.Shared.ACEntities.VehicleInfo)dlg.objResult;
				}
			}
        /// <summary>
        /// The id here goes to GetVehicleByType and the result is an array, so one id can return
        /// several vehicles or an empty array.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.VehicleInfo[] Vehicle_GetVehicleByType(int id)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetVehicleByType(id); };
                ShowOwnedDialog(dlg);
                return (Brarenix.Musketeer.Shared.ACEntities.VehicleInfo[])dlg.objResult;
            }
        }

        /// <summary>
        /// Inserts the vehicle in pInfo and returns the int from InsertVehicle, unboxed from
        /// objResult.
        /// </summary>
        public static int Vehicle_InsertVehicle(Brarenix.Musketeer.Shared.ACEntities.VehicleInfo pInfo)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertVehicle(pInfo);
									};
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
				}
			}	
        /// <summary>
        /// Sends the edited vehicle to the server; pInfo is captured by the delegate and nothing is
        /// returned.
        /// </summary>
        public static void Vehicle_UpdateVehicle(Brarenix.Musketeer.Shared.ACEntities.VehicleInfo pInfo)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate() {
                            ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateVehicle(pInfo);
                            return null;
                    };
                ShowOwnedDialog(dlg);
            }
        }		

        /// <summary>
        /// Deletes the vehicle whose id is p_id; no result is read.
        /// </summary>
        public static void Vehicle_DeleteVehicle(int p_id)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate() {
                                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteVehicle(p_id);
                                    return null;
                                };
                ShowOwnedDialog(dlg);
            }
        }

		
        /// <summary>
        /// Gets an unused identifier for vehicle manufacturers using
        /// LastInterfaces.VehicleManufacture.
        /// </summary>
        public static int VehicleManufactor_GetFreeID()
		{
			using (frmServerRequest dlg=new frmServerRequest())
			{
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces.VehicleManufacture); };
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
			}
        }

            /// <summary>
            /// Unlike the other insert helpers, this returns nothing: InsertMaufactor is called for
            /// its effect only and the delegate returns null.
            /// </summary>
            public static void VehicleManufactor_InsertMaufactor(Brarenix.Musketeer.Shared.ACEntities.VehicleManufactorInfo pManufactor)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate() {
                                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertMaufactor(pManufactor);
                                    return null;
                                };
                ShowOwnedDialog(dlg);
            }
        }

        /// <summary>
        /// Manufacturers are removed by name rather than by numeric id; pName is passed to
        /// DeleteManufactor unchanged.
        /// </summary>
        public static void VehicleManufactor_DeleteManufactor(string pName)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate() {
                                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteManufactor(pName);
                                    return null;
                                };
                ShowOwnedDialog(dlg);
            }
        }
        /// <summary>
        /// Sends an edited manufacturer record to the server; no result is read.
        /// </summary>
        public static void VehicleManufactor_UpdateManufactor(Brarenix.Musketeer.Shared.ACEntities.VehicleManufactorInfo pManufactor)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate() {
                                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateManufactor(pManufactor);
                                    return null;
                                };
                ShowOwnedDialog(dlg);
            }
        }
        /// <summary>
        /// Fetches the license details as a single IntellilockInfo; a null objResult returns null.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.IntellilockInfo Get_License_Info()
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return 
                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetLicenseInfo(); };
                ShowOwnedDialog(dlg);
                return (Brarenix.Musketeer.Shared.ACEntities.IntellilockInfo)dlg.objResult;
            }
        }

        
        /// <summary>
        /// Fetches every LPR camera as an array.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo[]
			LprCamera_GetLprs()
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetLprs(); };
					ShowOwnedDialog(dlg);
                    return (Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo[])dlg.objResult;
				}
			}
        /// <summary>
        /// Both plate and date are captured and forwarded to GetLPRByEvent; the single camera it
        /// returns, or null, is passed back.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo LprCamera_GetLPRByEvent(string plate, DateTime date)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetLPRByEvent(plate, date); };
                ShowOwnedDialog(dlg);
                return (Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo)dlg.objResult;
            }
        }
        /// <summary>
        /// Forwards accessId to GetLPRFreeByAcc and returns the resulting camera array.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo[]
                                    LprCamera_GetLPRFreeByAcc(int accessId)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetLPRFreeByAcc(accessId); };
                ShowOwnedDialog(dlg);
                return (Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo[])dlg.objResult;
            }
        }
        /// <summary>
        /// Loads one LPR camera by pId; a null server answer stays null.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo
			LprCamera_GetLprCameraById(int pId)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetLprCameraById(pId); };
					ShowOwnedDialog(dlg);
                    return (Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo)dlg.objResult;
				}
			}
        /// <summary>
        /// Inserts an LPR camera and returns the int from InsertLPR, unboxed from objResult.
        /// </summary>
        public static int LprCamera_InsertLPR(Brarenix.Musketeer.Shared.ACEntities.LPRCameraInfo info)
			{
				using (frmServerRequest dlg=new frmServerRequest())
				{
                    dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertLPR(info);
									};
					ShowOwnedDialog(dlg);
					return (int)dlg.objResult;
				}
			}
          /// <summary>
          /// Deletes an LPR camera by pId without reading any result.
          /// </summary>
          public static void LprCamera_DeleteLPR(int pId)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate() {
                                    ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteLPR(pId);
                                    return null;
                                };
                ShowOwnedDialog(dlg);
            }
        }

        /// <summary>
        /// Takes no argument and returns a single LPRServerInfo rather than an array; null passes
        /// through the reference cast.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.LPRServerInfo
            LprServer_GetLprServer()
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetLPRServer(); };
                ShowOwnedDialog(dlg);
                return (Brarenix.Musketeer.Shared.ACEntities.LPRServerInfo)dlg.objResult;
            }
        }
        /// <summary>
        /// Inserts the LPR server record and returns the int from InsertLPRServer.
        /// </summary>
        public static int LPRServer_InsertLPRServer(Brarenix.Musketeer.Shared.ACEntities.LPRServerInfo info)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertLPRServer(info);
                };
                ShowOwnedDialog(dlg);
                return (int)dlg.objResult;
            }
        }
        /// <summary>
        /// Sends the edited LPR server record; the delegate returns null and the result is ignored.
        /// </summary>
        public static void LPRServer_UpdateLPRServer(Brarenix.Musketeer.Shared.ACEntities.LPRServerInfo info)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate() {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateLPRServer(info);
                        return null;
                };
                ShowOwnedDialog(dlg);
            }
        }

        #region interlock


        /// <summary>
        /// Gets an unused identifier for interlock groups using LastInterfaces.InterlockGroup.
        /// </summary>
        public static Int32 InterlockGroup_GetFreeID()
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(Brarenix.Musketeer.Shared.ACCSInterface.LastInterfaces.InterlockGroup); };
                ShowOwnedDialog(dlg);
                return (int)dlg.objResult;
            }
        }

        /// <summary>
        /// Forwards networkID to GetInterlockGroupsByNetworkID and returns the groups for that
        /// network as an array.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.InterlockGroupInfo[] InterlockGroup_GetInterlockGroupsByNetwork(int networkID)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate()
                                           {
                                               return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetInterlockGroupsByNetworkID(networkID); 
                };
                ShowOwnedDialog(dlg);
                return (Brarenix.Musketeer.Shared.ACEntities.InterlockGroupInfo[])dlg.objResult;
            }
        }

        /// <summary>
        /// Unlike the int-returning insert helpers, this returns the InterlockGroupInfo object that
        /// InsertInterlockGroup produced, or null if objResult is null.
        /// </summary>
        public static Brarenix.Musketeer.Shared.ACEntities.InterlockGroupInfo InterlockGroup_InsertInterlock(Brarenix.Musketeer.Shared.ACEntities.InterlockGroupInfo inter)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertInterlockGroup(inter);
                    };

                ShowOwnedDialog(dlg);
                return (Brarenix.Musketeer.Shared.ACEntities.InterlockGroupInfo)dlg.objResult;
            }
        }
        #endregion
        #endregion
    }
}
