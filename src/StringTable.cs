using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

internal static partial class StringTable
{
    private static IntStringMap array;

    private static BinaryStreamReader reader;

    private static byte[] resourceBytes;

    private static short version;

    private static int length;

    private static byte[] keyBytes;

    private static int position;

    private static int token;

    private static ValidationRules bad;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static StringTable()
    {
        int elapsedTicks = 1581738244;
        int step = (979440226 - elapsedTicks);
        StringTable.array = new IntStringMap(16);
        int num2 = 1;
        // Skipping one frame leaves frame 0 as the code that set off type initialisation.
        StackTrace trace = new StackTrace(num2, false);
        num2--;
        StackFrame frame = trace.GetFrame(num2);
        int num4 = -~~-(-~-~-~~(-1658623649 + elapsedTicks ^ step)) ^ -~-~-~-~~-~(1869832644 - elapsedTicks + step);
        MethodBase method = (frame == null) ? null : frame.GetMethod();
        if (frame != null)
        {
            num4 ^= -~~-~-~-(-~~((-1759985576 ^ elapsedTicks) - step));
        }
        Type declaringType = (method == null) ? null : method.DeclaringType;
        if (declaringType == typeof(System.RuntimeMethodHandle))
        {
            num4 ^= (979440509 - elapsedTicks ^ step) + num2;
            StringTable.bad |= StringTable.ValidationRules.CalledFromUnsafeCode;
        }
        else if (declaringType == null)
        {
            StringTable.bad |= StringTable.ValidationRules.CalledFromEarlyEx;
            num4 ^= ~-(-~~-~-~((2107813101 ^ elapsedTicks) + step));
        }
        else if (declaringType.Assembly != typeof(StringTable).Assembly)
        {
            num4 ^= -1459834045 + elapsedTicks - step;
            StringTable.bad |= StringTable.ValidationRules.CalledFromOutsideAsm;
        }
        else
        {
            StringTable.bad |= StringTable.ValidationRules.CalledFromCctor;
            num4 ^= -~~-~-~-(-~~((elapsedTicks ^ 2107806136) + step)) - num2;
        }
        StringTable.token += num4;
    }

    /// <summary>
    /// Looks the id up in the map; an id not yet there is stored with its own decimal digits.
    /// </summary>
    internal static string GetString(int id)
    {
        string value = StringTable.array.Get(id);
        if (value == null)
        {
            value = id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            StringTable.array.Set(id, value);
        }
        return value;
    }

    /// <summary>
    /// Each member is a separate bit, so flags can be combined with |=.
    /// </summary>
    [Flags]
    enum ValidationRules
    {
        CalledFromUnsafeCode = 4,
        CalledFromEarlyEx = 1,
        CalledFromOutsideAsm = 2,
        CalledFromCctor = 16
    }

    internal sealed class IntStringMap
    {
        private MapEntry[] buckets;

        private int count;

        public IntStringMap()
        {
            this.buckets = new MapEntry[16];
        }

        /// <summary>
        /// The bucket count is the smallest power of two, at least 16, that is not below twice the
        /// capacity: 16 gives 32, 20 gives 64.
        /// </summary>
        public IntStringMap(int capacity)
        {
            int size = 16;
            capacity <<= 1;
            while (size < capacity && size > 0)
            {
                size = size << 1;
            }
            // If shifting overflows into the sign bit the loop stops on a negative count, so it
            // falls back to 16.
            if (size < 0)
            {
                size = 16;
            }
            this.buckets = new MapEntry[size];
        }

        public int GetCount()
        {
            return this.count;
        }

        /// <summary>
        /// Rehashes every occupied slot into a table twice as large and recounts the entries.
        /// </summary>
        private void Resize()
        {
            MapEntry[] entryArray = this.buckets;
            int length = entryArray.Length;
            int newLength = length * 2;
            // If doubling overflows, the table keeps its current size.
            if (newLength <= 0)
            {
                return;
            }
            MapEntry[] entryArray2 = new MapEntry[newLength];
            int newCount = 0;
            int index = 0;
            while (index < length)
            {
                string resolved = entryArray[index].Value;
                if (resolved != null)
                {
                    int hashCode = entryArray[index].Key;
                    int slot = hashCode & (newLength - 1);
                    while (true)
                    {
                        if (entryArray2[slot].Value == null)
                        {
                            entryArray2[slot].Value = resolved;
                            entryArray2[slot].Key = hashCode;
                            newCount++;
                            break;
                        }
                        slot++;
                        if (slot >= newLength)
                        {
                            slot = 0;
                        }
                    }
                }
                index++;
            }
            this.buckets = entryArray2;
            this.count = newCount;
        }

        /// <summary>
        /// Probes from the key's home slot until the key or an empty slot turns up. This ends
        /// because Set keeps at least half the slots empty. Returns null when the key is absent.
        /// </summary>
        public string Get(int hashCode)
        {
            MapEntry[] entryArray = this.buckets;
            int length = entryArray.Length;
            int index = hashCode & (length - 1);
            string resolved = null;
            while (true)
            {
                if (entryArray[index].Key == hashCode)
                {
                    resolved = entryArray[index].Value;
                    break;
                }
                if (entryArray[index].Value == null)
                {
                    break;
                }
                index++;
                if (index >= length)
                {
                    index = 0;
                }
            }
            return resolved;
        }

        /// <summary>
        /// An existing key gets its value replaced without changing count. A new key takes the
        /// first empty slot, and the table grows once count passes half the buckets: with 32
        /// buckets, the 17th key causes a resize.
        /// </summary>
        public void Set(int hashCode, string value)
        {
            MapEntry[] entryArray = this.buckets;
            int length = entryArray.Length;
            int maxCount = length >> 1;
            int index = hashCode & (length - 1);
            while (true)
            {
                bool isEmpty = entryArray[index].Value == null;
                if ((entryArray[index].Key == hashCode) || isEmpty)
                {
                    entryArray[index].Value = value;
                    if (isEmpty)
                    {
                        entryArray[index].Key = hashCode;
                        this.count++;
                        if (this.count > maxCount)
                        {
                            this.Resize();
                        }
                    }
                    return;
                }
                index++;
                if (index >= length)
                {
                    index = 0;
                }
            }
        }
        internal struct MapEntry
        {
            public int Key;
            public string Value;
        }
    }

    /// <summary>
    /// Reads little-endian integers: bytes 0x34, 0x12 give the short 0x1234.
    /// </summary>
    private sealed class BinaryStreamReader
    {
        private Stream stream;
        private byte[] buffer;
        public BinaryStreamReader(Stream stream)
        {
            this.stream = stream;
            this.buffer = new byte[4];
        }

        public Stream GetStream()
        {
            return this.stream;
        }

        public short ReadInt16()
        {
            this.FillBuffer(2);
            return (short)(this.buffer[0] | (this.buffer[1] << 8));
        }

        public int ReadInt32()
        {
            this.FillBuffer(4);
            return this.buffer[0] | (this.buffer[1] << 8) | (this.buffer[2] << 0x10) | (this.buffer[3] << 0x18);
        }

        private void EndOfStreamException()
        {
            throw new EndOfStreamException();
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked, so it loops until numBytes are in the
        /// buffer. It throws EndOfStreamException if the stream ends first.
        /// </summary>
        private void FillBuffer(int numBytes)
        {
            int index = 0;
            int num2 = 0;
            if (numBytes == 1)
            {
                num2 = this.stream.ReadByte();
                if (num2 == -1)
                {
                    this.EndOfStreamException();
                }
                this.buffer[0] = (byte)num2;
            }
            else
            {
                do
                {
                    num2 = this.stream.Read(this.buffer, index,
                        (numBytes - index));
                    if (num2 == 0)
                    {
                        this.EndOfStreamException();
                    }
                    index += num2;
                }
                while (index < numBytes);
            }
        }

        /// <summary>
        /// The fields are cleared, so a second Close does not touch the stream.
        /// </summary>
        public void Close()
        {
            Stream stream = this.stream;
            this.stream = null;
            if (stream != null)
            {
                stream.Close();
            }
            this.buffer = null;
        }

        /// <summary>
        /// Unlike FillBuffer, a short stream does not throw here. The result is trimmed to the
        /// bytes actually read. A negative count throws.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            byte[] buffer = new byte[count];
            int offset = 0;
            do
            {
                int num2 = this.stream.Read(buffer, offset, count);
                if (num2 == 0)
                {
                    break;
                }
                offset += num2;
                count -= num2;
            }
            while (count > 0);
            if (offset != buffer.Length)
            {
                byte[] dst = new byte[offset];
                Buffer.BlockCopy(buffer, 0, dst, 0, offset);
                buffer = dst;
            }
            return buffer;
        }
    }
}
