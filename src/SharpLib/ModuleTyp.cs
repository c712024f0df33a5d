/*
 * Module kinds grouped in blocks of 100: channels, protocols, devices, sockets and plugins. Each
 * block's base value names the group, and its members count up from there. For example, ChannelTcp
 * is 101, ProtoMsrv is 201 and PluginSocket is 501.
 */
namespace SharpLib
{
    public enum ModuleTyp
    {
        Unknow = 0,

        Channel = 100,
        ChannelTcp,
        ChannelUdp,
        ChannelUsb,
        ChannelSerial,
        ChannelModem,
        ChannelData,
        ChannelVoice,
        ChannelSms,
        ChannelSocket,

        Proto = 200,
        ProtoMsrv,
        ProtoBrmi,
        ProtoCid,
        ProtoMjgs,
        ProtoXmodem,
        ProtMscLib,

        Device = 300,
        DeviceConnect,
        DeviceConnectManagerUsb,
        DeviceConnectManagerTcp,
        DeviceConnectManagerPcn,

        Socket = 400,
        SocketTcp,
        SocketUdp,

        Plugin = 500,
        PluginSocket
    }
}
