namespace Brarenix.Musketeer.Client
{
    using System.Windows.Forms;

    /// <summary>
    /// The fixed nodes of the main form's tree. Each *Node class fills the children of one of
    /// them, and the grids add, rename and remove the entries under them. The main form creates
    /// the nodes when it builds its tree and sets them here.
    /// </summary>
    public static class MainTree
    {
        public static TreeNode networksNode;
        public static TreeNode serversHikvisionNode;
        public static TreeNode DahuaServersNode;
        public static TreeNode HLXsNode;
        public static TreeNode timezonesNode;
        public static TreeNode accessAreasNode;
        public static TreeNode accessGroupsNode;
        public static TreeNode inputGroupsNode;
        public static TreeNode outputGroupsNode;
        public static TreeNode globalAntipassbacksNode;
        public static TreeNode carParkingsNode;
        public static TreeNode departmentsUsersNode;
        public static TreeNode visitorsNode;
        public static TreeNode cardsNode;
        public static TreeNode cardAndCardGroupsNode;
        public static TreeNode vehicleAccessGroupNode;
        public static TreeNode vehicleTypeNode;
        public static TreeNode operatorsNode;
        public static TreeNode userFilterNode;
        public static TreeNode statusMapNode;
        public static TreeNode immediateReportsNode;
    }
}
