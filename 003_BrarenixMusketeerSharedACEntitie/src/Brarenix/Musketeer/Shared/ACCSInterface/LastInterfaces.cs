namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Names the kind of entity a general call is about: GetFreeID searches that kind's table
    /// and HasAlarms looks for links on that kind.
    /// </summary>
    public enum LastInterfaces
    {
        IAccessArea,
        IAccessGrp,
        UsersInfo,
        Cards,
        Department,
        Doors,
        GlobalAp,
        Holiday,
        Input,
        InputGroup,
        Links,
        Networks_,
        Operators_,
        Outputs_,
        OutputsGroups_,
        Panels,
        Readers,
        IStatusMap,
        ITimeZone,
        IHlxPanel,
        HLXACLink,
        HikVisionServer,
        HikVisionCamera,
        IUserCardAndCardGroup,
        IUserGroupCarParking,
        IVehicleAccessGroup,
        Vehicle,
        VehicleType,
        VehicleManufacture,
        InterlockGroup,
        CardAutomations,
        CardClubDesign,
        CardDesignField
    }
}
