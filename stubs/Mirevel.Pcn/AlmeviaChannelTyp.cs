// Stand-in for the outside library Mirevel.Pcn (not available here): only the channel type
// that WindowObjectEdit names.
namespace Mirevel.Pcn
{
    public enum AlmeviaChannelTyp
    {
        Gprs_1,
        Gprs_2,
        Eth
    }
}
