/*
 * Holds the bio toolbar's edit permission and operator info, and opens doors through
 * ManualOpenDoors.
 */
using Brarenix.Bio.Core;
using Brarenix.Bio.Data;

namespace Brarenix.Musketeer.Client.Bio
{
	public class BioToolbarService : IBioToolbarService
	{
		public bool CanEdit { get; set; }

		public BioOperatorInfo BioOperatorInfo { get; set; }

		public void OpenDoor()
		{
			ManualOpenDoors.OpenDoors();
		}
	}
}
