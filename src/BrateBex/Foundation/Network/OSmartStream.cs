/*
 * Serializes a packet's fields into a raw buffer while keeping a running signature of the field
 * sequence. It then builds the send buffer by putting a 16-byte header in front of the raw bytes,
 * which may be encrypted first. Callers encode the fields in order, call CompressBuffer once and
 * read m_compBuf. Clear resets both buffers and the signature before the next packet.
 */
using System;
using System.Text;


namespace BrateBex.Foundation.Network
{
	// 패킷 전송을 위한 스트림 클래스
	internal class OSmartStream
	{
		/// <summary>
		/// Running hash of the encode calls. Each update shifts the hash and XORs in a constant for
		/// that type, and the string and buffer forms also add their length, so the hash reflects
		/// field types and sizes but not field values.
		/// </summary>
		private uint m_signature;

		private IOBuffer m_rawBuf;
		internal IOBuffer m_compBuf;

		public OSmartStream()
		{
			m_rawBuf = IOBuffer.Alloc();
			m_compBuf = IOBuffer.Alloc();
			Clear();
		}

		/// <summary>
		/// Releases both pooled buffers; the stream can't be used afterwards, because every other
		/// member dereferences them.
		/// </summary>
		public void Dispose()
		{
			m_rawBuf.ReleaseRef();
			m_rawBuf = null;

			m_compBuf.ReleaseRef();
			m_compBuf = null;
		}

		public void Clear()
		{
			m_signature = 0;
			m_rawBuf.Reset();
			m_compBuf.Reset();
		}

		public void Encode1( byte value )
		{
			m_rawBuf.Encode1( value );

			m_signature = ( m_signature << 3 ) ^ 0xF83D12A7;
		}

		public void Encode2( ushort value )
		{
			m_rawBuf.Encode2( value );

			m_signature = ( m_signature << 5 ) ^ 0x7A83DE11;
		}

		public void Encode4( uint value )
		{
			m_rawBuf.Encode4( value );

			m_signature = ( m_signature << 8 ) ^ 0xCDFF8135;
		}

		public void Encode8( ulong value )
		{
			m_rawBuf.Encode8( value );

			m_signature = ( m_signature << 8 ) ^ 0x781FDEA9;
		}

		public void EncodeStringToAnsi( string value )
		{
			// The length prefix is cast to ushort, so a string over 65535 bytes gets a wrapped
			// prefix while all of its bytes are still written.
			ushort strSize = (ushort)( Encoding.ASCII.GetByteCount( value ) );
			Encode2( strSize );

			m_rawBuf.EncodeBuffer( Encoding.ASCII.GetBytes( value ) );

			m_signature = ( ( m_signature << 7 ) ^ 0xABC7794F ) + strSize;
		}

		public void EncodeStringToUnicode( string value )
		{
			ushort strSize = (ushort)( Encoding.Unicode.GetByteCount( value ) );
			Encode2( strSize );

			m_rawBuf.EncodeBuffer( Encoding.Unicode.GetBytes( value ) );

			m_signature = ( ( m_signature << 7 ) ^ 0xABC7794F ) + strSize;
		}

		public void EncodeBuffer( byte[] value )
		{
			uint valueSize = (uint)( value.Length );
			Encode4( valueSize );

			m_rawBuf.EncodeBuffer( value );

			m_signature = ( ( m_signature << 9 ) ^ 0x1945FACE ) + valueSize;
		}

		public void CompressBuffer( bool bCRCCheck, bool bEncrypt, uint encryptedSeed )
		{
			// A zero seed is replaced with a value taken from the clock, so callers that pass 0
			// get a different seed from call to call.
			if( encryptedSeed == 0 )
				encryptedSeed = (uint)( DateTime.Now.Ticks ) ^ 0x5F54CA13;

			// 1) encryption
			byte[] rawBuffer = new byte[m_rawBuf.Size];
			// Encryption works on a copy, so m_rawBuf keeps the plain bytes.
			System.Array.Copy( m_rawBuf.Buffer, 0, rawBuffer, 0, m_rawBuf.Size );

			if( bEncrypt == true )
				NMCryptor.EncryptBuffer( ref rawBuffer, encryptedSeed );

			// 2) compress
			m_compBuf.Encode1( (byte)CONSTANT.SS_MAGIC_NUMBER );
			// The header is the magic byte, a 3-byte encodedSize, a flag byte (0x02 encrypted,
			// 0x04 CRC), a 3-byte raw size, the 4-byte seed and the 4-byte signature, all
			// big-endian. For a 20-byte body, encodedSize is 32 (00 00 20) and the raw size is 00
			// 00 14. Bytes are appended, so m_compBuf must be empty beforehand.
			uint encodedSize = (uint)( m_rawBuf.Size + 12 );
			m_compBuf.Encode1( (byte)( ( encodedSize & 0xFF0000 ) >> 16 ) );
			m_compBuf.Encode1( (byte)( ( encodedSize & 0xFF00 ) >> 8 ) );
			m_compBuf.Encode1( (byte)( ( encodedSize & 0xFF ) ) );
			m_compBuf.Encode1( (byte)( ( ( bEncrypt == true ) ? 0x02 : 0x00 ) | ( ( bCRCCheck == true ) ? 0x04 : 0x00 ) ) );
			m_compBuf.Encode1( (byte)( ( m_rawBuf.Size & 0xFF0000 ) >> 16 ) );
			m_compBuf.Encode1( (byte)( ( m_rawBuf.Size & 0xFF00 ) >> 8 ) );
			m_compBuf.Encode1( (byte)( ( m_rawBuf.Size & 0xFF ) ) );
			m_compBuf.Encode1( (byte)( ( encryptedSeed & 0xFF000000 ) >> 24 ) );
			m_compBuf.Encode1( (byte)( ( encryptedSeed & 0xFF0000 ) >> 16 ) );
			m_compBuf.Encode1( (byte)( ( encryptedSeed & 0xFF00 ) >> 8 ) );
			m_compBuf.Encode1( (byte)( ( encryptedSeed & 0xFF ) ) );
			m_compBuf.Encode1( (byte)( ( m_signature & 0xFF000000 ) >> 24 ) );
			m_compBuf.Encode1( (byte)( ( m_signature & 0xFF0000 ) >> 16 ) );
			m_compBuf.Encode1( (byte)( ( m_signature & 0xFF00 ) >> 8 ) );
			m_compBuf.Encode1( (byte)( ( m_signature & 0xFF ) ) );

			m_compBuf.EncodeBuffer( rawBuffer, rawBuffer.Length );
		}
	}
}
