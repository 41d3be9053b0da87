/*
 * Holds one server/camera pair with its ID; ToString shows "ServerName / CameraName".
 */
namespace DORTENOR.DVRLPR
{
    public class ServerCameraDBRow
    {
        public int ID;
        public string ServerName;
        public string CameraName;

        public override string ToString()
        {
            return ServerName + " / " + CameraName;
        }

    }
}
