namespace BrateBex.Foundation.Network
{
	// Some constants about packet.
	internal enum CONSTANT
	{
		/// <summary>
		/// This is the first byte of each frame CompressBuffer writes, and it must fit in a byte.
		/// </summary>
		SS_MAGIC_NUMBER		= 0x18
	}

	// IFactoryPacket interface
	internal interface IFactoryPacket
	{
		// It is used in generating the key of packet, which makes protocol unique
		object GetFactoryKey();
	}

	// ISmartPacket interface: marks the packets that PacketFactory creates from a received code
	internal interface ISmartPacket
	{
	}
}
