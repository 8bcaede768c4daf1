// Stand-in for Bright.Serialization (Luban's runtime buffer): reads the binary data files that the
// generated cfg tables are built from. Compact sizes and ints, compact longs, little-endian floats and doubles,
// one-byte bools and bytes, size-prefixed UTF-8 strings.
using System;
using System.Text;

namespace Bright.Serialization
{
    public class SerializationException : Exception
    {
        public SerializationException() { }
        public SerializationException(string msg) : base(msg) { }
    }

    public sealed class ByteBuf
    {
        private readonly byte[] _bytes;
        private int _readerIndex;
        /// <summary>
        /// The write end is fixed at the array's length and the class has no write methods, so this
        /// stub only reads, whereas Luban's ByteBuf can also write and grow its array.
        /// </summary>
        private readonly int _writerIndex;

        public ByteBuf(byte[] bytes)
        {
            _bytes = bytes;
            _readerIndex = 0;
            _writerIndex = bytes.Length;
        }

        /// <summary>Bytes left to read.</summary>
        public int Size => _writerIndex - _readerIndex;

        private void EnsureRead(int n)
        {
            if (_readerIndex + n > _writerIndex)
            {
                throw new SerializationException($"read {n} bytes at {_readerIndex}, but only {Size} remain");
            }
        }

        public bool ReadBool()
        {
            EnsureRead(1);
            return _bytes[_readerIndex++] != 0;
        }

        public byte ReadByte()
        {
            EnsureRead(1);
            return _bytes[_readerIndex++];
        }

        /// <summary>Compact unsigned int: the high bits of the first byte say how many bytes follow.</summary>
        private uint ReadCompactUint()
        {
            EnsureRead(1);
            uint h = _bytes[_readerIndex];
            if (h < 0x80)
            {
                _readerIndex++;
                return h;
            }
            if (h < 0xc0)
            {
                EnsureRead(2);
                uint x = ((h & 0x3f) << 8) | _bytes[_readerIndex + 1];
                _readerIndex += 2;
                return x;
            }
            if (h < 0xe0)
            {
                EnsureRead(3);
                uint x = ((h & 0x1f) << 16) | ((uint)_bytes[_readerIndex + 1] << 8) | _bytes[_readerIndex + 2];
                _readerIndex += 3;
                return x;
            }
            if (h < 0xf0)
            {
                EnsureRead(4);
                uint x = ((h & 0x0f) << 24) | ((uint)_bytes[_readerIndex + 1] << 16) | ((uint)_bytes[_readerIndex + 2] << 8) | _bytes[_readerIndex + 3];
                _readerIndex += 4;
                return x;
            }
            EnsureRead(5);
            uint v = ((uint)_bytes[_readerIndex + 1] << 24) | ((uint)_bytes[_readerIndex + 2] << 16) | ((uint)_bytes[_readerIndex + 3] << 8) | _bytes[_readerIndex + 4];
            _readerIndex += 5;
            return v;
        }

        public int ReadInt() => (int)ReadCompactUint();

        public int ReadSize() => (int)ReadCompactUint();

        /// <summary>Compact long: as the compact int, with up to eight bytes after the first.</summary>
        public long ReadLong()
        {
            EnsureRead(1);
            uint h = _bytes[_readerIndex];
            int extra;
            ulong high;
            if (h < 0x80) { extra = 0; high = h; }
            else if (h < 0xc0) { extra = 1; high = h & 0x3f; }
            else if (h < 0xe0) { extra = 2; high = h & 0x1f; }
            else if (h < 0xf0) { extra = 3; high = h & 0x0f; }
            else if (h < 0xf8) { extra = 4; high = h & 0x07; }
            else if (h < 0xfc) { extra = 5; high = h & 0x03; }
            else if (h < 0xfe) { extra = 6; high = h & 0x01; }
            else if (h < 0xff) { extra = 7; high = 0; }
            else { extra = 8; high = 0; }
            EnsureRead(1 + extra);
            ulong x = high;
            for (int i = 1; i <= extra; i++)
            {
                x = (x << 8) | _bytes[_readerIndex + i];
            }
            _readerIndex += 1 + extra;
            return (long)x;
        }

        public float ReadFloat()
        {
            EnsureRead(4);
            float x = BitConverter.ToSingle(LittleEndian(4), 0);
            _readerIndex += 4;
            return x;
        }

        public double ReadDouble()
        {
            EnsureRead(8);
            double x = BitConverter.ToDouble(LittleEndian(8), 0);
            _readerIndex += 8;
            return x;
        }

        private byte[] LittleEndian(int n)
        {
            var b = new byte[n];
            Array.Copy(_bytes, _readerIndex, b, 0, n);
            if (!BitConverter.IsLittleEndian) Array.Reverse(b);
            return b;
        }

        public string ReadString()
        {
            int n = ReadSize();
            EnsureRead(n);
            string s = Encoding.UTF8.GetString(_bytes, _readerIndex, n);
            _readerIndex += n;
            return s;
        }
    }
}
