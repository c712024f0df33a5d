/*
 * Names the roles an app provider can take, with Unknow first as the default value.
 */
namespace MS_Manager
{
    public enum AlmeviaAppProviderTyp
    {
        Unknow,
        Server,
        Monitor,
        Admin
    }
}
