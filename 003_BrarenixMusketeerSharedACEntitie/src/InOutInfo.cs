/*
 * Describes one input or output slot of an access-control panel and builds the default slot lists
 * for each panel model. The GetInputsDefaults and GetOutputsDefaults overloads pick a layout from
 * the panel's wACType, wIODOBoardExist and bDoublePanel. Each creates one InOutInfo per slot with
 * a 1-based IdInOut, a description made of the panel's tDesc, a backslash and a label, and an
 * input or output function, then stamps every entry with the panel's ID. The 825-family builders
 * size their arrays with InputLenAC825_805 and OutputLenAC825_805 and label slots through
 * InputLocationAC825_805 and OutputLocationAC825_805, so those four methods must agree on slot
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization, so a new property
    /// that must be carried with the entity needs that attribute as well.
    /// </summary>
    [Serializable, DataContract, CLSCompliant(false)]
    public sealed class InOutInfo : BaseEntityInfo
    {
        /// <summary>
        /// True while time-based settings of this item are changed and not yet sent to the panel.
        /// </summary>
        [DataMember]
        public bool bTimeBasedDirty { get; set; }

        /// <summary>
        /// Every new entry starts with the base DEFAULT_DATE delay, a normally open contact and the
        /// General function. Several builders below rely on these defaults: outputs never set
        /// eType, and the MDIO84 spare inputs keep General from here.
        /// </summary>
        public InOutInfo()
            : base()
        {
            dtDelay = DEFAULT_DATE;
            eType = eInputFunction.NormallyOpen;
            eTypeFunction = eInOutType.General;
        }

        /// <summary>
        /// Role of the slot: General, REX or Door. The default builders pass it to InputFunction or
        /// OutputFunction to fill tFunction, so changing it afterwards does not update tFunction.
        /// </summary>
        [DataMember]
        public eInOutType eTypeFunction { get; set; }

        [DataMember]
        public eInfoType eInfType { get; set; }

        [DataMember]
        public byte wInputArmed { get; set; }

        /// <summary>
        /// Contact type of an input. In the defaults door-monitor inputs get NormallyClose, REX
        /// inputs NormallyOpen, and spare inputs differ by slot; outputs keep the constructor's
        /// NormallyOpen.
        /// </summary>
        [DataMember]
        public eInputFunction eType { get; set; }

        [DataMember]
        public DateTime dtDelay { get; set; }

        /// <summary>
        /// Slot number on the panel, counted from 1. Dense input arrays hold slot k at index k - 1,
        /// while output lists may skip numbers.
        /// </summary>
        [DataMember]
        public int IdInOut { get; set; }

        /// <summary>
        /// ID of the owning panel, copied from Panel.ID by every default builder.
        /// </summary>
        [DataMember]
        public int IdPanel { get; set; }

        /// <summary>
        /// Door number, set only on the REX and monitor inputs built by the 825-family input
        /// builders; other entries keep 0.
        /// </summary>
        [DataMember]
        public int DoorId { get; set; }

        /// <summary>
        /// Display text for eTypeFunction, produced by InputFunction or OutputFunction.
        /// </summary>
        [DataMember]
        public string tFunction { get; set; }

        /// <summary>
        /// Kept separately from eType; none of the default builders set it.
        /// </summary>
        [DataMember]
        public bool bIsNormallyClosed { get; set; }

        #region Methods

        /// <summary>
        /// Maps the expansion board to a total input count: 4 on the panel alone, 8 with MDD02 or
        /// MDD04, 12 with MDIO84. These totals match the array sizes that the default branch of
        /// GetInputsDefaults(PanelInfo) ends with.
        /// </summary>
        public static int InputsNumber(eACIODOBoardExist wIODOBoard)
        {
            switch (wIODOBoard)
            {
                case eACIODOBoardExist.None:
                    return 4;

                case eACIODOBoardExist.MDD02:
                case eACIODOBoardExist.MDD04:
                    return 8;

                case eACIODOBoardExist.MDIO84:
                    return 12;
            }

            // Any board value not listed above falls through to 0.
            return 0;
        }

        /// <summary>
        /// Same mapping for outputs, except that MDIO84 also gives 8, so that board adds four
        /// outputs rather than eight.
        /// </summary>
        public static int OutputsNumber(eACIODOBoardExist wIODOBoard)
        {
            switch (wIODOBoard)
            {
                case eACIODOBoardExist.None:
                    return 4;

                case eACIODOBoardExist.MDD02:
                case eACIODOBoardExist.MDD04:
                    return 8;

                case eACIODOBoardExist.MDIO84:
                    return 8;
            }

            return 0;
        }

        /// <summary>
        /// Builds the default inputs as a dense array indexed by slot number minus one. AC215IP,
        /// AC225IP and AC225IP_LITE use a computed door layout; every other type uses a fixed
        /// four-slot pattern that MDD02 or MDD04 extends to eight; MDIO84 then adds slots 5 to 12
        /// for any type. Every branch fills each element, which the closing loop depends on,
        /// because a null entry would throw there.
        /// </summary>
        public static IEnumerable<InOutInfo> GetInputsDefaults(PanelInfo Panel)
        {
            InOutInfo[] arrInput;           // Array Of InOutInfo
            int iStepPanel = 0;             // Variable to step panel input\output

            switch (Panel.wACType)
            {
                case eACType.AC215IP:
                case eACType.AC225IP:
                case eACType.AC225IP_LITE:
                    // Eight inputs only with MDD04; MDD02 and MDIO84 leave four here, and MDIO84
                    // appends its own slots after the switch.
                    short wNumOfInput = Panel.wIODOBoardExist == eACIODOBoardExist.MDD04 ? (short)8 : (short)4;
                    arrInput = new InOutInfo[wNumOfInput];


                    // On a double panel each input is a separate door's REX input: slot i becomes
                    // door i's REX, NormallyOpen, with text naming both strREX and strMonitor.
                    if (Panel.bDoublePanel)
                    {
                        for (short i = 1; i <= wNumOfInput; i++)
                        {
                            // Slot number and door number are the same here, so slot 3 is door 3.
                            iStepPanel = i;
                            arrInput[i - 1] = new InOutInfo
                            {
                                IdInOut = iStepPanel,
                                eType = eInputFunction.NormallyOpen,
                                tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor + " " + (i).ToString() +
                                        " " + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strREX + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strMonitor,
                                eTypeFunction = eInOutType.REX,
                            };
                        }
                    }
                    else
                    {
                        // On a single panel each pass handles one door, with i running 1, 3, 5, 7
                        // and the door number (i + 1) >> 1. The first switch places the REX input
                        // and the second the monitor. Slots 1 and 2 become the REX inputs of doors
                        // 1 and 2 and slots 3 and 4 their monitors; with eight inputs, slots 5 and
                        // 6 are REX and 7 and 8 monitors for doors 3 and 4. Example: i = 3 gives
                        // door 2, REX at slot 2 and monitor at slot 4.
                        for (short i = 1; i <= wNumOfInput; i += 2)
                        {
                            // Every i that the loop reaches is listed here, so iStepPanel always
                            // holds the REX slot before it is used.
                            switch (i)
                            {
                                case 1:
                                case 5:
                                    iStepPanel = i;
                                    break;

                                case 3:
                                case 7:
                                    iStepPanel = i - 1;
                                    break;
                            }

                            arrInput[iStepPanel - 1] = new InOutInfo
                            {
                                IdInOut = iStepPanel,
                                eType = eInputFunction.NormallyOpen,
                                tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor + " " + ((i + 1) >> 1).ToString() +
                                        " " + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strREX,
                                eTypeFunction = eInOutType.REX,
                            };

                            // Moves to the monitor slot of the same door.
                            switch (i)
                            {
                                case 1:
                                    iStepPanel = 3;
                                    break;

                                case 3:
                                    iStepPanel = 4;
                                    break;

                                case 5:
                                    iStepPanel = 7;
                                    break;

                                case 7:
                                    iStepPanel = 8;
                                    break;
                            }

                            arrInput[iStepPanel - 1] = new InOutInfo
                            {
                                IdInOut = iStepPanel,
                                eType = eInputFunction.NormallyClose,
                                eTypeFunction = eInOutType.Door,
                                tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor + " " + ((i + 1) >> 1).ToString() +
                                        " " + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strMonitor,
                            };
                        }
                    }

                    break;

                default:

                    // Other panel types start from 4 slots, or 8 with MDD04; slots 1 to 4 are
                    // filled first, and MDD02 or MDD04 fills slots 5 to 8 below.
                    short wNumOfReaders = Panel.wIODOBoardExist == eACIODOBoardExist.MDD04 ? (short)8 : (short)4;
                    arrInput = new InOutInfo[wNumOfReaders];
                    // Slot 1 is always the first door's REX input, NormallyOpen.
                    iStepPanel = 1;
                    arrInput[iStepPanel - 1] = new InOutInfo
                    {
                        IdInOut = iStepPanel,
                        tDesc = Panel.tDesc + "\\",
                        eType = eInputFunction.NormallyOpen,
                        eTypeFunction = eInOutType.REX
                    };
                    // isAc225 is true only for MDD02. MDD02, like a double panel, makes the first
                    // door's texts use the numbered strDoor1REX and strDoor1Monitor instead of the
                    // plain labels.
                    bool isAc225 = Panel.wIODOBoardExist == eACIODOBoardExist.MDD02;
                    arrInput[iStepPanel - 1].tDesc += (Panel.bDoublePanel || isAc225 ? Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor1REX : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoorREX);

                    // Slot 2 is always the first door's monitor, NormallyClose.
                    iStepPanel = 2;
                    arrInput[iStepPanel - 1] = new InOutInfo
                    {
                        IdInOut = iStepPanel,
                        tDesc = Panel.tDesc + "\\",
                        eType = eInputFunction.NormallyClose,
                        eTypeFunction = eInOutType.Door
                    };
                    arrInput[iStepPanel - 1].tDesc += (Panel.bDoublePanel || isAc225 ? Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor1Monitor : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoorMonitor);

                    // Slot 3 is the second door's REX input on a double panel; otherwise it is a
                    // General spare input labelled 2 and wired NormallyClose.
                    iStepPanel = 3;
                    arrInput[iStepPanel - 1] = new InOutInfo
                    {
                        IdInOut = iStepPanel,
                        tDesc = Panel.tDesc + "\\",
                    };
                    if (!Panel.bDoublePanel)
                    {
                        arrInput[iStepPanel - 1].tDesc += Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSpareInput + " 2";
                        arrInput[iStepPanel - 1].eTypeFunction = eInOutType.General;
                        arrInput[iStepPanel - 1].eType = eInputFunction.NormallyClose;
                    }
                    else
                    {
                        arrInput[iStepPanel - 1].tDesc += Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor2REX;
                        arrInput[iStepPanel - 1].eTypeFunction = eInOutType.REX;
                        arrInput[iStepPanel - 1].eType = eInputFunction.NormallyOpen;
                    }

                    // Slot 4 is the second door's monitor on a double panel; otherwise it is spare
                    // input 2A, NormallyOpen.
                    iStepPanel = 4;
                    arrInput[iStepPanel - 1] = new InOutInfo
                    {
                        IdInOut = iStepPanel,
                        tDesc = Panel.tDesc + "\\",
                    };

                    if (!Panel.bDoublePanel)
                    {
                        arrInput[iStepPanel - 1].tDesc += Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSpareInput + " 2A";
                        arrInput[iStepPanel - 1].eTypeFunction = eInOutType.General;
                        arrInput[iStepPanel - 1].eType = eInputFunction.NormallyOpen;
                    }
                    else
                    {
                        arrInput[iStepPanel - 1].tDesc += Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor2Monitor;
                        arrInput[iStepPanel - 1].eTypeFunction = eInOutType.Door;
                        arrInput[iStepPanel - 1].eType = eInputFunction.NormallyClose;
                    }

                    // Second Panel for AC225
                    if (isAc225 || Panel.wIODOBoardExist == eACIODOBoardExist.MDD04)
                    {
                        // MDD02 or MDD04 adds slots 5 to 8. They hold door 2 on a single panel or doors 3
                        // and 4 on a double panel, in the same REX/monitor/spare pattern as slots
                        // 1 to 4.
                        Array.Resize(ref arrInput, 8);

                        iStepPanel = 5;
                        arrInput[iStepPanel - 1] = new InOutInfo
                        {
                            IdInOut = iStepPanel,
                            tDesc = Panel.tDesc + "\\",
                            eType = eInputFunction.NormallyOpen,
                            eTypeFunction = eInOutType.REX
                        };
                        // The same slot is door 2's REX input on a single panel and door 3's on a
                        // double panel.
                        arrInput[iStepPanel - 1].tDesc += (!Panel.bDoublePanel ? Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor2REX : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor3REX);

                        iStepPanel = 6;
                        arrInput[iStepPanel - 1] = new InOutInfo
                        {
                            IdInOut = iStepPanel,
                            tDesc = Panel.tDesc + "\\",
                            eType = eInputFunction.NormallyClose,
                            eTypeFunction = eInOutType.Door
                        };
                        arrInput[iStepPanel - 1].tDesc += (!Panel.bDoublePanel ? Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor2Monitor : Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor3Monitor);

                        iStepPanel = 7;
                        arrInput[iStepPanel - 1] = new InOutInfo
                        {
                            IdInOut = iStepPanel,
                            tDesc = Panel.tDesc + "\\",
                        };
                        // On a single panel spare 7 is NormallyClose and spare 8 NormallyOpen,
                        // matching slots 3 and 4.
                        if (!Panel.bDoublePanel)
                        {
                            arrInput[iStepPanel - 1].tDesc += Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSpareInput + " 7";
                            arrInput[iStepPanel - 1].eTypeFunction = eInOutType.General;
                            arrInput[iStepPanel - 1].eType = eInputFunction.NormallyClose;
                        }
                        else
                        {
                            arrInput[iStepPanel - 1].tDesc += Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor4REX;
                            arrInput[iStepPanel - 1].eTypeFunction = eInOutType.REX;
                            arrInput[iStepPanel - 1].eType = eInputFunction.NormallyOpen;
                        }

                        iStepPanel = 8;
                        arrInput[iStepPanel - 1] = new InOutInfo
                        {
                            IdInOut = iStepPanel,
                            tDesc = Panel.tDesc + "\\",
                        };

                        if (!Panel.bDoublePanel)
                        {
                            arrInput[iStepPanel - 1].tDesc += Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSpareInput + " 8";
                            arrInput[iStepPanel - 1].eTypeFunction = eInOutType.General;
                            arrInput[iStepPanel - 1].eType = eInputFunction.NormallyOpen;
                        }
                        else
                        {
                            arrInput[iStepPanel - 1].tDesc += Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor4Monitor;
                            arrInput[iStepPanel - 1].eTypeFunction = eInOutType.Door;
                            arrInput[iStepPanel - 1].eType = eInputFunction.NormallyClose;
                        }
                    }

                    break;
            }

            // Add inputs for Expansion MDIO84
            if (Panel.wIODOBoardExist == eACIODOBoardExist.MDIO84)
            {
                // MDIO84 rules out MDD02 and MDD04, so the array has four entries here.
                // Array.Resize copies them into a 12-slot array, and the loop fills slots 5 to 12
                // as spare inputs, NormallyClose, that keep the General function from the
                // constructor.
                Array.Resize(ref arrInput, 12);

                for (iStepPanel = 5; iStepPanel <= 12; iStepPanel++)
                {
                    arrInput[iStepPanel - 1] = new InOutInfo
                    {
                        IdInOut = iStepPanel,
                        eType = eInputFunction.NormallyClose,
                        tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSpareInput + " " + iStepPanel.ToString(),
                    };
                }
            }

            // Runs last so that tFunction reflects each entry's final eTypeFunction; every entry
            // is non-null at this point.
            foreach (InOutInfo info in arrInput)
            {
                info.tFunction = InputFunction(info.eTypeFunction);
                info.IdPanel = Panel.ID;
            }

            return arrInput;
        }

        /// <summary>
        /// Builds default outputs as a sparse array indexed by slot number minus one. Slots without
        /// an output stay null and are dropped before returning, so the result lists only real
        /// outputs in slot order, and IdInOut keeps the slot number. Example: a single AC215IP
        /// panel without a board yields outputs 3 and 4.
        /// </summary>
        public static IEnumerable<InOutInfo> GetOutputsDefaults(PanelInfo Panel)
        {
            // Starts as one null slot, so a double AC215IP-family panel without MDIO84 keeps only
            // that null and returns an empty array.
            InOutInfo[] arrOutput = new InOutInfo[1];
            int iStepPanel = 0;             // Variable to step panel input\output
            bool wExpAC = (Panel.wIODOBoardExist == eACIODOBoardExist.MDIO84);

            switch (Panel.wACType)
            {
                case eACType.AC215IP:
                case eACType.AC225IP:
                case eACType.AC225IP_LITE:
                    if (!Panel.bDoublePanel)
                    {
                        // Only even i from 2 are used, mapped 2 to 3, 4 to 4, 6 to 7 and 8 to 8.
                        // With MDD04 all four outputs are made, otherwise only slots 3 and 4.
                        short wNumOfOutput = Panel.wIODOBoardExist == eACIODOBoardExist.MDD04 ? (short)8 : (short)4;
                        arrOutput = new InOutInfo[wNumOfOutput];
                        for (short i = 2; i <= wNumOfOutput; i += 2)
                        {
                            switch (i)
                            {
                                case 2:
                                    iStepPanel = 3;
                                    break;

                                case 6:
                                    iStepPanel = 7;
                                    break;

                                case 4:
                                case 8:
                                    iStepPanel = i;
                                    break;
                            }

                            arrOutput[iStepPanel - 1] = new InOutInfo
                            {
                                IdInOut = iStepPanel,
                                tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " " + iStepPanel.ToString(),
                            };
                        }
                    }

                    // MDIO84 adds outputs 5 to 8. The resize to 9 leaves the last slot null for
                    // the filter; growing the one-slot array of a double panel works the same way.
                    if (wExpAC)
                    {
                        Array.Resize(ref arrOutput, 9);

                        for (iStepPanel = 5; iStepPanel <= 8; iStepPanel++)
                        {
                            arrOutput[iStepPanel - 1] = new InOutInfo
                            {
                                IdInOut = iStepPanel,
                                tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " " + iStepPanel.ToString(),
                            };
                        }
                    }

                    break;
                // Slot 1 stays null and slot 3 is filled only on a single panel, so a base panel
                // gives outputs 1A, 2 and 2A, or 1A and 2A on a double panel.
                default:
                    arrOutput = new InOutInfo[4];
                    iStepPanel = 2;
                    arrOutput[iStepPanel - 1] = new InOutInfo
                    {
                        IdInOut = iStepPanel,
                        tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " 1A"
                    };

                    if (!Panel.bDoublePanel)
                    {
                        iStepPanel = 3;
                        arrOutput[iStepPanel - 1] = new InOutInfo
                        {
                            IdInOut = iStepPanel,
                            tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " 2"
                        };
                    }

                    iStepPanel = 4;
                    arrOutput[iStepPanel - 1] = new InOutInfo
                    {
                        IdInOut = iStepPanel,
                        tDesc = (Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " 2A")
                    };

                    // Any board adds slots 6 and 8. Slot 5 is added only with MDIO84; slot 7 is
                    // always added on a single panel and only with MDIO84 on a double panel.
                    // Example: a double panel with MDD02 ends with slots 2, 4, 6 and 8.
                    if (Panel.wIODOBoardExist != eACIODOBoardExist.None)
                    {
                        Array.Resize(ref arrOutput, 9);
                        if (!Panel.bDoublePanel)
                        {
                            if (wExpAC)
                            {
                                iStepPanel = 5;
                                arrOutput[iStepPanel - 1] = new InOutInfo
                                {
                                    IdInOut = iStepPanel,
                                    tDesc = (Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " 5")
                                };
                            }

                            for (short i = 6; i <= 8; i++)
                            {
                                iStepPanel = i;
                                arrOutput[iStepPanel - 1] = new InOutInfo
                                {
                                    IdInOut = iStepPanel,
                                    tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " " + i.ToString(),
                                };
                            }
                        }
                        else
                        {
                            if (wExpAC)
                            {
                                iStepPanel = 5;
                                arrOutput[iStepPanel - 1] = new InOutInfo
                                {
                                    IdInOut = iStepPanel,
                                    tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " 5",
                                };
                            }

                            iStepPanel = 6;
                            arrOutput[iStepPanel - 1] = new InOutInfo
                            {
                                IdInOut = iStepPanel,
                                tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " 6",
                            };

                            if (wExpAC)
                            {
                                iStepPanel = 7;
                                arrOutput[iStepPanel - 1] = new InOutInfo
                                {
                                    IdInOut = iStepPanel,
                                    tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " 7",
                                };
                            }

                            iStepPanel = 8;
                            arrOutput[iStepPanel - 1] = new InOutInfo
                            {
                                IdInOut = iStepPanel,
                                tDesc = Panel.tDesc + "\\" + Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput + " 8",
                            };
                        }
                    }

                    break;
            }

            // Null slots are dropped here. ToArray runs the Select once, so IdPanel and tFunction
            // are set on each entry immediately rather than on every enumeration, and every output
            // gets the General output text.
            return arrOutput?.Where(info => info != null).Select(info =>
             {
                 info.IdPanel = Panel.ID;
                 info.tFunction = OutputFunction(eInOutType.General);
                 return info;
             }).ToArray();
        }
        /// <summary>
        /// Chooses the output slot numbers for the 825 types and turns them into entries through
        /// OuiputInfosConstructAc825Panel. Base-board slots 2, 4 and 6 are included only on a
        /// single panel. D805 adds slots 8 and 10, also on a single panel only, while the P805 and
        /// R805 slots from 7 upward are included in both cases. A double AC825, S805 or D805 panel,
        /// and any type not listed, gets null from the helper rather than an empty sequence.
        /// </summary>
        public static IEnumerable<InOutInfo> GetOutputsDefaults(Ac825PanelInfo Panel)
        {
            int[] iOutReady = null;

            switch (Panel.wACType)
            {
                case eACType.AC825:
                case eACType.AC825_S805:
                    iOutReady = Panel.bDoublePanel ? new int[0] : new int[3] {2,4,6};
                    break;

                case eACType.AC825_D805:
                    iOutReady = Panel.bDoublePanel ? new int[0] : new int[5] { 2, 4, 6, 8, 10 };
                    break;

                case eACType.AC825_P805:
                    iOutReady = Panel.bDoublePanel ? new int[8] { 7, 8, 9, 10, 11, 12 ,13, 14 } 
                        : new int[11] { 2, 4, 6, 7, 8, 9, 10, 11, 12 ,13, 14 };
                    break;

                case eACType.AC825_R805:
                    iOutReady = Panel.bDoublePanel ? new int[16] { 7, 8, 9, 10, 11, 12, 13, 14, 15,16,17,18,19,20,21,22}
                        : new int[19] { 2, 4, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 , 17, 18 , 19, 20 , 21, 22 };
                    break;
            }

           
            return OuiputInfosConstructAc825Panel(iOutReady, Panel);
        }

        /// <summary>
        /// Creates every input slot as a General, NormallyOpen input, then turns some of them into
        /// door inputs. The door count comes from DoorInfo.DoorLenAC825_805: a double panel uses
        /// that count, a single panel half of it.
        /// </summary>
        public static IEnumerable<InOutInfo> GetInputsDefaults(Ac825PanelInfo Panel)
        {
            int iNumOfInput = InputLenAC825_805(Panel.wACType);
            InOutInfo[] arrInput = new InOutInfo[iNumOfInput];
            for (int iStep = 1; iStep <= iNumOfInput; iStep++)
            {
                arrInput[iStep - 1] = new InOutInfo
                {
                    IdInOut = iStep,
                    tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInput}",
                    eType = eInputFunction.NormallyOpen,
                    eTypeFunction = eInOutType.General,
                };
            }

            if (Panel.bDoublePanel)
            {
                for (int i = 0; i < DoorInfo.DoorLenAC825_805(Panel.wACType); i++)
                {
                    // Zero-based indexes i * 2 and i * 2 + 1, so door 1 uses slots 1 and 2 and
                    // door 2 uses slots 3 and 4.
                    arrInput[i * 2].tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor} {(i + 1).ToString()} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strREX}";
                    arrInput[i * 2].eType = eInputFunction.NormallyOpen;
                    arrInput[i * 2].eTypeFunction = eInOutType.REX;
                    arrInput[i * 2].DoorId = i + 1;

                    arrInput[i * 2 + 1].tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor} {(i + 1).ToString()} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strMonitor}";
                    arrInput[i * 2 + 1].eType = eInputFunction.NormallyClose;
                    arrInput[i * 2 + 1].DoorId = i + 1;
                    arrInput[i * 2 + 1].eTypeFunction = eInOutType.Door;
                }
            }
            else
            {
                for (int i = 0; i < (DoorInfo.DoorLenAC825_805(Panel.wACType) / 2); i++)
                {
                    // Stride of four: door i + 1 uses indexes 4i and 4i + 1, that is slots 1 and
                    // 2, then 5 and 6, and so on. The two slots in between stay General.
                    arrInput[i * 4].tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor} {(i + 1).ToString()} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strREX}";
                    arrInput[i * 4].eType = eInputFunction.NormallyOpen;
                    arrInput[i * 4].eTypeFunction = eInOutType.REX;
                    arrInput[i * 4].DoorId = i + 1;

                    arrInput[i * 4 + 1].tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor} {(i + 1).ToString()} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strMonitor}";
                    arrInput[i * 4 + 1].eType = eInputFunction.NormallyClose;
                    arrInput[i * 4 + 1].eTypeFunction = eInOutType.Door;
                    arrInput[i * 4 + 1].DoorId = i + 1;

                }
            }

            // General entries have their text rebuilt from strSpareInput and the slot's short
            // location, replacing the strInput text set above. Example: slot 3 ends with
            // strSpareInput followed by 2A; door inputs keep their door text.
            foreach (InOutInfo info in arrInput)
            {
                info.IdPanel = Panel.ID;
                info.tFunction = InputFunction(info.eTypeFunction);
                if (info.eTypeFunction == eInOutType.General)
                {
                    info.tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSpareInput} {InputLocationAC825_805(Panel.wACType, info.IdInOut, false)}";
                }
            }
            return arrInput;
        }


        /// <summary>
        /// D805 uses slots 2 and 4 on a single panel and none on a double panel. R805 and P805 use
        /// every slot from 1 to OutputLenAC825_805, which is 16 or 8.
        /// </summary>
        public static IEnumerable<InOutInfo> GetOutputsDefaults(PanelExt825Info Panel)
        {
            int[] iOutReady = null;

            switch (Panel.wACType)
            {
                case eACType.Ext825_D805:
                    iOutReady = Panel.bDoublePanel ? new int[0] : new int[2] { 2, 4 };
                    break;
                case eACType.Ext825_R805:
                case eACType.Ext825_P805:
                    // Slot numbers 1 to n in order; Ext825_P805, for example, gives 1 to 8.
                    iOutReady = new int[OutputLenAC825_805(Panel.wACType)];
                    for (int i = 1; i <= iOutReady.Length; i++)
                    {
                        iOutReady[i - 1] = i;
                    }
                    break;

                case eACType.Ext825_S805:
                    // Returns an empty array directly, unlike the null that the helper gives for
                    // an empty or missing list.
                    return new InOutInfo[0];
            }


            return OuiputInfosConstructAc825Panel(iOutReady, Panel);
        }

        /// <summary>
        /// Follows the same scheme as the Ac825PanelInfo overload, but door inputs are assigned
        /// only for Ext825_D805; S805 and P805 slots all stay spare inputs.
        /// </summary>
        public static IEnumerable<InOutInfo> GetInputsDefaults(PanelExt825Info Panel)
        {
            int iNumOfInput = InputLenAC825_805(Panel.wACType);
            InOutInfo[] arrInput = new InOutInfo[iNumOfInput];
            // Types with no inputs return the empty array before any entry is built.
            if (iNumOfInput == 0) return arrInput;
            for (int iStep = 1; iStep <= iNumOfInput; iStep++)
            {
                arrInput[iStep - 1] = new InOutInfo
                {
                    IdInOut = iStep,
                    tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInput}",
                    eType = eInputFunction.NormallyOpen,
                    eTypeFunction = eInOutType.General,
                };
            }

            switch (Panel.wACType)
            {
                case eACType.Ext825_D805:
                    if (Panel.bDoublePanel)
                    {
                        for (int i = 0; i < DoorInfo.DoorLenAC825_805(Panel.wACType); i++)
                        {
                            arrInput[i * 2].tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor} {(i + 1).ToString()} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strREX}";
                            arrInput[i * 2].eType = eInputFunction.NormallyOpen;
                            arrInput[i * 2].eTypeFunction = eInOutType.REX;
                            arrInput[i * 2].DoorId = i + 1;

                            arrInput[i * 2 + 1].tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor} {(i + 1).ToString()} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strMonitor}";
                            arrInput[i * 2 + 1].eType = eInputFunction.NormallyClose;
                            arrInput[i * 2 + 1].DoorId = i + 1;
                            arrInput[i * 2 + 1].eTypeFunction = eInOutType.Door;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < (DoorInfo.DoorLenAC825_805(Panel.wACType) / 2); i++)
                        {
                            arrInput[i * 4].tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor} {(i + 1).ToString()} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strREX}";
                            arrInput[i * 4].eType = eInputFunction.NormallyOpen;
                            arrInput[i * 4].eTypeFunction = eInOutType.REX;
                            arrInput[i * 4].DoorId = i + 1;

                            arrInput[i * 4 + 1].tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor} {(i + 1).ToString()} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strMonitor}";
                            arrInput[i * 4 + 1].eType = eInputFunction.NormallyClose;
                            arrInput[i * 4 + 1].eTypeFunction = eInOutType.Door;
                            arrInput[i * 4 + 1].DoorId = i + 1;

                        }
                    }
                    break;
            }

            foreach (InOutInfo info in arrInput)
            {
                info.IdPanel = Panel.ID;
                info.tFunction = InputFunction(info.eTypeFunction);
                if (info.eTypeFunction == eInOutType.General)
                {
                    info.tDesc = $"{Panel.tDesc}\\{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strSpareInput} {InputLocationAC825_805(Panel.wACType, info.IdInOut, false)}";
                }
            }

            return arrInput;
        }
        /// <summary>
        /// Returns the terminal label for an input slot, prefixed by strInput and a space when full
        /// is true. On types accepted by BasePanelInfo.Is825byType, slots up to 12 pair into A and
        /// B terminals, using (InSlot + 1) / 2 for odd slots and InSlot / 2 for even ones, and
        /// slots 9 to 12 carry the OSDP tag. Example: slot 7 gives 4A and slot 10 gives 5B(OSDP).
        /// </summary>
        public static string InputLocationAC825_805(eACType ACType, int InSlot, bool full)
        {
            string s = full ? $"{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInput} " : "";
            if (BasePanelInfo.Is825byType(ACType) && InSlot <= InputLenAC825_805(eACType.AC825))
            {
                if (InSlot % 2 == 0)
                    return (InSlot <= 8 || InSlot > 12 ? s + (InSlot / 2) + "B" : s + (InSlot / 2) + "B(OSDP)");
                else
                    return (InSlot <= 8 || InSlot > 12 ? s + ((InSlot + 1) / 2) + "A" : s + ((InSlot + 1) / 2) + "A(OSDP)");
            }
            // AC825 expansion slots are counted past the base board's 12 inputs. For D805, slot 13
            // gives 1C and 14 gives 1D; for S805 and P805, slot 13 gives 1S or 1P. The Ext825
            // types number their slots from 1 without that offset.
            switch (ACType)
            {
                case eACType.AC825_D805:
                    if (InSlot % 2 == 0)
                        return s + ((InSlot - InputLenAC825_805(eACType.AC825)) / 2) + "D";
                    else
                        return s + ((InSlot + 1 - InputLenAC825_805(eACType.AC825)) / 2) + "C";

                case eACType.AC825_S805:
                    return s + (InSlot - InputLenAC825_805(eACType.AC825)) + "S";

                case eACType.AC825_P805:
                    return s + (InSlot - InputLenAC825_805(eACType.AC825)) + "P";

                case eACType.Ext825_D805:
                    if (InSlot % 2 == 0)
                        return s + (InSlot / 2) + "D";
                    else
                        return s + ((InSlot + 1) / 2) + "C";

                case eACType.Ext825_S805:
                    return s + InSlot + "S";

                case eACType.Ext825_P805:
                    return s + InSlot + "P";
            }
            // Fallback for other types or slots: the prefix, a space and the raw slot number, so
            // with full false the result starts with a space.
            return s + " " + InSlot.ToString();
        }

        /// <summary>
        /// Labels an output slot with strOutput and a space when full is true, otherwise with OUT
        /// and a space. On Is825byType types, base-board slots 1 to 6 keep their number and slots 5
        /// and 6 are tagged OSDP. AC825 expansion slots are counted past 6, so slot 8 on AC825_D805
        /// gives OUT 2D; Ext825 slots keep their own number followed by the board letter.
        /// </summary>
        public static string OutputLocationAC825_805(eACType ACType, int OutSlot, bool full)
        {
            string s = full ? $"{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput} " : "OUT ";
            if (BasePanelInfo.Is825byType(ACType) && OutSlot <= OutputLenAC825_805(eACType.AC825))
            {
                switch (OutSlot)
                {
                    case 5:
                    case 6:
                        return s + OutSlot + "(OSDP)";
                    default:
                        return s + OutSlot;
                }
            }

            switch (ACType)
            {
                case eACType.AC825_D805:
                    return s + (OutSlot - OutputLenAC825_805(eACType.AC825)) + "D";

                case eACType.AC825_R805:
                    return s + (OutSlot - OutputLenAC825_805(eACType.AC825)) + "R";

                case eACType.AC825_P805:
                    return s + (OutSlot - OutputLenAC825_805(eACType.AC825)) + "P";

                case eACType.Ext825_D805:
                    return s + OutSlot + "D";

                case eACType.Ext825_R805:
                    return s + OutSlot + "R";

                case eACType.Ext825_P805:
                    return s + OutSlot + "P";
            }
            // Fallback adds a further space before the raw slot number, so the prefix is followed
            // by two spaces.
            return s + " " + OutSlot.ToString();
        }

        /// <summary>
        /// Total input slots, the expansion board included; R805 adds no inputs, so it shares
        /// AC825's 12. InputLocationAC825_805 treats that AC825 value as the base-board boundary.
        /// Unlisted types give 0.
        /// </summary>
        public static int InputLenAC825_805(eACType ACType)
        {
            switch (ACType)
            {
                case eACType.AC825:
                case eACType.AC825_R805:
                    return 12;

                case eACType.AC825_D805:
                    return 20;

                case eACType.AC825_S805:
                case eACType.AC825_P805:
                    return 28;

                case eACType.Ext825_D805:
                    return 8;

                case eACType.Ext825_S805:
                case eACType.Ext825_P805:
                    return 16;
            }
            return 0;
        }

        /// <summary>
        /// Total output slots; S805 adds none. OutputLocationAC825_805 treats the AC825 value 6 as
        /// the base-board boundary, and the Ext825_R805 and Ext825_P805 builders number every slot
        /// up to this count.
        /// </summary>
        public static int OutputLenAC825_805(eACType ACType)
        {
            switch (ACType)
            {
                case eACType.AC825:
                case eACType.AC825_S805:
                    return 6;

                case eACType.AC825_D805:
                    return 10;

                case eACType.AC825_P805:
                    return 14;

                case eACType.AC825_R805:
                    return 22;

                case eACType.Ext825_D805:
                    return 4;

                case eACType.Ext825_P805:
                    return 8;

                case eACType.Ext825_R805:
                    return 16;
            }
            return 0;
        }

        /// <summary>
        /// Turns a list of slot numbers into output entries, one per number in list order. IdInOut
        /// is the slot number rather than the list position, the text is the full location label,
        /// and the function is the General output. Returns null, not an empty sequence, for a null
        /// or empty list.
        /// </summary>
        private static IEnumerable<InOutInfo> OuiputInfosConstructAc825Panel(int[] arr, Ac825PanelInfo pan)
        {
            if(arr == null || arr.Length == 0) return null;
            InOutInfo[] outs = new InOutInfo[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                outs[i] = new InOutInfo()
                {
                    IdPanel = pan.ID,
                    tDesc = $"{pan.tDesc}\\{OutputLocationAC825_805(pan.wACType, arr[i], true)}",
                    IdInOut = arr[i],
                    tFunction = OutputFunction(eInOutType.General)
                };
            }
            return outs;
        }

        /// <summary>
        /// Identical to the overload above except for the panel type, so a change to one must be
        /// made in the other as well.
        /// </summary>
        private static IEnumerable<InOutInfo> OuiputInfosConstructAc825Panel(int[] arr, PanelExt825Info pan)
        {
            if (arr == null || arr.Length == 0) return null;
            InOutInfo[] outs = new InOutInfo[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                outs[i] = new InOutInfo()
                {
                    IdPanel = pan.ID,
                    tDesc = $"{pan.tDesc}\\{OutputLocationAC825_805(pan.wACType, arr[i], true)}",
                    IdInOut = arr[i],
                    tFunction = OutputFunction(eInOutType.General)
                };
            }
            return outs;
        }

        /// <summary>
        /// Door maps to strDoorMonitor and REX to strDoorREX; General and any other value map to
        /// strGeneral and strInput joined by a space.
        /// </summary>
        public static string InputFunction(eInOutType eTypeFunction)
        {
            switch (eTypeFunction)
            {
                case eInOutType.Door:
                    return Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoorMonitor;
                case eInOutType.REX:
                    return Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoorREX;
                default:
                    return $"{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strGeneral} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInput}";
            }
        }

        /// <summary>
        /// Only Door has its own text. Every default builder passes General, so default outputs
        /// always show the general output text.
        /// </summary>
        public static string OutputFunction(eInOutType eTypeFunction)
        {
            switch (eTypeFunction)
            {
                case eInOutType.Door:
                    return Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDoor;
                default:
                    return $"{Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strGeneral} {Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOutput}";
            }
        }
        #endregion
    }
}
