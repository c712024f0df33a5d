namespace SharpLib
{
    public enum ModuleEvent
    {
        None = 0,

        /// <summary>
        /// Groups start at multiples of 100, so ChannelOpened is 101 and MirevelUsbConnect is 201.
        /// </summary>
        ChannelBase = 100,
        ChannelOpened,
        ChannelClosed,
        ChannelError,

        MirevelDeviceBase = 200,
        MirevelUsbConnect,
        MirevelUsbDisconnect,
    }
}
