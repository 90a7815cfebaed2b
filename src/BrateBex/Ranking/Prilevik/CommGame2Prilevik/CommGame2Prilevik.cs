/*
 * Defines three SmartPacket messages, each fixing its code in the constructor. PacketFactory
 * registers that code as the key, and PrepareSendBuffer writes it into the header. DoEncoding and
 * DoDecoding handle the same fields with the same types in the same order, which the signature
 * check at the end of DoDecoding depends on.
 */
using System.Net.Sockets;

using BrateBex.Foundation.Network;

namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
    class CheckUserIDPacket : BrateBex.Foundation.Network.SmartPacket
    {
        public uint m_resultCode;
        public string m_userID;
        public byte m_isExist;

        public CheckUserIDPacket()
        {
            // Code 8 is this type's factory key and must be unique among registered packets.
            m_code = 8;
        }

        public override void DoEncoding(ref BrateBex.Foundation.Network.OSmartStream stream)
        {
            stream.Encode4(m_resultCode);
            stream.EncodeStringToAnsi(m_userID);
            stream.Encode1(m_isExist);
        }

        public override bool DoDecoding(ref BrateBex.Foundation.Network.ISmartStream stream)
        {
            // Read in encoding order: a 4-byte result, a length-prefixed ANSI string, then 1 byte.
            m_resultCode = stream.Decode4();
            m_userID = stream.DecodeAnsiToString();
            m_isExist = stream.Decode1();

            return stream.CheckSignature();
        }
    }

    class CreateUserPacket : BrateBex.Foundation.Network.SmartPacket
    {
        public uint m_resultCode;
        public string m_userID;

        public CreateUserPacket()
        {
            m_code = 7;
        }

        public override void DoEncoding(ref BrateBex.Foundation.Network.OSmartStream stream)
        {
            stream.Encode4(m_resultCode);
            stream.EncodeStringToAnsi(m_userID);
        }

        public override bool DoDecoding(ref BrateBex.Foundation.Network.ISmartStream stream)
        {
            m_resultCode = stream.Decode4();
            m_userID = stream.DecodeAnsiToString();

            return stream.CheckSignature();
        }
    }

    class HelloPacket : BrateBex.Foundation.Network.SmartPacket
    {
        public uint m_resultCode;
        public ushort m_ver1, m_ver2, m_ver3, m_ver4;

        public HelloPacket()
        {
            // Four 2-byte version fields follow the result code. Changing their count or order on
            // one side makes CheckSignature fail.
            m_code = 1;
        }

        public override void DoEncoding(ref BrateBex.Foundation.Network.OSmartStream stream)
        {
            stream.Encode4(m_resultCode);
            stream.Encode2(m_ver1);
            stream.Encode2(m_ver2);
            stream.Encode2(m_ver3);
            stream.Encode2(m_ver4);
        }

        public override bool DoDecoding(ref BrateBex.Foundation.Network.ISmartStream stream)
        {
            m_resultCode = stream.Decode4();
            m_ver1 = stream.Decode2();
            m_ver2 = stream.Decode2();
            m_ver3 = stream.Decode2();
            m_ver4 = stream.Decode2();

            // False means the decoded sequence of types did not match the sender's.
            return stream.CheckSignature();
        }
    }

}
