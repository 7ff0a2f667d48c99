/*
 * Decodes iHap units from a byte stream. readBoolean tells a ping from a call, readCall reads a
 * call's body and readReply reads a reply's. Numbers are big-endian and pass byte by byte through
 * readByte, which takes them from a read-ahead buffer that fill refills. Values carry a one-byte
 * tag and readValue decodes them recursively, so arrays and objects can nest any value; enum,
 * array and object types are resolved by name through TypeLookup. Malformed or truncated input
 * ends in an IhapProtocolException labelled with what was being read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using com.daltenor.artes.ihap.serialize;

namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// Reads the iHap units that IhapOutputStream writes (the format is described there). It
    /// reads ahead into its own buffer, so it must be the only reader of its stream.
    /// </summary>
    public class IhapInputStream
    {
        /// <summary>
        /// Ticks of the Unix epoch in UTC. readDateTime adds milliseconds × 10,000 to it, so 1000
        /// ms lands one second after the epoch.
        /// </summary>
        private static readonly long EpochTicks = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;

        private readonly Stream _stream;
        /// <summary>
        /// Bytes from _position up to _length have been received but not yet consumed. Both start
        /// at 0, so the first read calls fill.
        /// </summary>
        private readonly byte[] _buffer = new byte[8192];
        private int _position;
        private int _length;

        public IhapInputStream(Stream stream)
        {
            _stream = stream;
        }

        /// <summary>
        /// Blocks until the next unit starts: true is a ping, false announces a call.
        /// </summary>
        public bool readBoolean()
        {
            return readBoolean("boolean");
        }

        /// <summary>
        /// A null method name (length -1) is rejected, and a zero argument count gives an empty
        /// args array.
        /// </summary>
        public IhapCall readCall()
        {
            string name = readString("method name");
            if (name == null)
            {
                throw new IhapProtocolException("iHap call without a method name");
            }
            int count = readCount("argument count");
            object[] args = new object[count];
            for (int i = 0; i < count; i++)
            {
                args[i] = readValue();
            }
            return new IhapCall(name, args);
        }

        /// <summary>
        /// Never null: an IhapSuccessReply or an IhapFaultReply.
        /// </summary>
        public IhapReply readReply()
        {
            int kind = readByte("reply");
            switch (kind)
            {
                case 'R':
                    return new IhapSuccessReply(readValue());
                case 'F':
                    string code = readString("fault code");
                    string message = readString("fault message");
                    // The code must be the exact, case-sensitive name of a FaultCode member, so
                    // Enum.Parse below cannot fail. Null is tested first because Enum.IsDefined
                    // throws on null.
                    if (code == null || !Enum.IsDefined(typeof(FaultCode), code))
                    {
                        throw new IhapProtocolException("iHap fault with unknown code '" + code + "': " + message);
                    }
                    return new IhapFaultReply((FaultCode)Enum.Parse(typeof(FaultCode), code), message);
                default:
                    throw new IhapProtocolException(String.Format("iHap reply of unknown kind 0x{0:X2}", kind));
            }
        }

        private object readValue()
        {
            int tag = readByte("value");
            switch (tag)
            {
                case 'N':
                    return null;
                case 'B':
                    return readBoolean("bool");
                case 'I':
                    return readInt("int");
                case 'L':
                    return readLong("long");
                case 'D':
                    // The double arrives as its IEEE 754 bit pattern in a big-endian long and is
                    // reinterpreted, not converted, so NaN and infinities survive.
                    return BitConverter.Int64BitsToDouble(readLong("double"));
                case 'S':
                    return readString("string");
                case 'd':
                    return readDateTime();
                case 'E':
                    return readEnum();
                case 'A':
                    return readArray();
                case 'O':
                    return readObject();
                default:
                    throw new IhapProtocolException(String.Format("iHap value of unknown tag 0x{0:X2}", tag));
            }
        }

        private DateTime readDateTime()
        {
            long milliseconds = readLong("DateTime");
            try
            {
                // checked makes a product or sum past long range throw OverflowException, and
                // ticks below zero or past DateTime.MaxValue throw ArgumentOutOfRangeException;
                // both become a protocol error. A value such as -1000 ms still gives one second
                // before the epoch.
                return new DateTime(checked(EpochTicks + milliseconds * TimeSpan.TicksPerMillisecond), DateTimeKind.Utc);
            }
            catch (Exception e) when (e is OverflowException || e is ArgumentOutOfRangeException)
            {
                throw new IhapProtocolException("iHap DateTime out of range: " + milliseconds + " ms", e);
            }
        }

        private object readEnum()
        {
            Type type = readType("enum type");
            string name = readString("enum member");
            if (!type.IsEnum || name == null)
            {
                throw new IhapProtocolException("iHap enum value '" + name + "' of " + type.FullName);
            }
            try
            {
                return Enum.Parse(type, name);
            }
            catch (ArgumentException e)
            {
                throw new IhapProtocolException("iHap enum " + type.FullName + " has no member '" + name + "'", e);
            }
        }

        private Array readArray()
        {
            Type elementType = readType("array element type");
            int count = readCount("array length");
            Array array = Array.CreateInstance(elementType, count);
            for (int i = 0; i < count; i++)
            {
                object item = readValue();
                try
                {
                    // A value that cannot be stored as elementType, e.g. a string in an int array,
                    // throws InvalidCastException or ArgumentException, and the message names its
                    // runtime type.
                    array.SetValue(item, i);
                }
                catch (Exception e) when (e is InvalidCastException || e is ArgumentException)
                {
                    throw new IhapProtocolException("iHap array of " + elementType.FullName + " cannot hold " + (item == null ? "null" : item.GetType().FullName), e);
                }
            }
            return array;
        }

        private object readObject()
        {
            Type type = readType("object type");
            object result;
            try
            {
                // Needs a parameterless constructor that can be called; a missing one, or one that
                // throws, becomes a protocol error.
                result = Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                throw new IhapProtocolException("iHap cannot create " + type.FullName, e);
            }
            int count = readCount("property count");
            for (int i = 0; i < count; i++)
            {
                string name = readString("property name");
                // The value is decoded before the name is looked up, so the stream is already past
                // it when an unknown property throws.
                object value = readValue();
                PropertyInfo property = name == null ? null : TypeLookup.findProperty(type, name);
                if (property == null)
                {
                    throw new IhapProtocolException("iHap type " + type.FullName + " has no property '" + name + "'");
                }
                try
                {
                    // Only an ArgumentException from a mismatched value type is translated. An
                    // exception thrown inside the setter arrives as TargetInvocationException and
                    // propagates.
                    property.SetValue(result, value, null);
                }
                catch (ArgumentException e)
                {
                    throw new IhapProtocolException("iHap property " + type.FullName + "." + name + " cannot hold " + (value == null ? "null" : value.GetType().FullName), e);
                }
            }
            return result;
        }

        private Type readType(string what)
        {
            string name = readString(what);
            Type type = name == null ? null : TypeLookup.findType(name);
            if (type == null)
            {
                throw new IhapProtocolException("iHap type '" + name + "' not found");
            }
            return type;
        }

        private int readCount(string what)
        {
            // Zero is allowed and yields an empty array or loop. Only negatives throw, because the
            // count becomes an array size or loop bound.
            int count = readInt(what);
            if (count < 0)
            {
                throw new IhapProtocolException("iHap " + what + " is negative: " + count);
            }
            return count;
        }

        private bool readBoolean(string what)
        {
            int value = readByte(what);
            if (value > 1)
            {
                throw new IhapProtocolException(String.Format("iHap {0} is 0x{1:X2}, not 0 or 1", what, value));
            }
            return value == 1;
        }

        private string readString(string what)
        {
            int length = readInt(what);
            // -1 encodes null, any other negative length throws, and 0 gives the empty string.
            if (length == -1)
            {
                return null;
            }
            if (length < 0)
            {
                throw new IhapProtocolException("iHap " + what + " has a negative length: " + length);
            }
            byte[] bytes = new byte[length];
            int done = 0;
            // Copies whatever the buffer holds and refills between chunks. A 10000-byte string
            // read from an empty buffer takes 8192 then 1808 bytes when each Read fills the
            // buffer.
            while (done < length)
            {
                if (_position == _length)
                {
                    fill(what);
                }
                int part = Math.Min(length - done, _length - _position);
                Buffer.BlockCopy(_buffer, _position, bytes, done, part);
                _position += part;
                done += part;
            }
            return Encoding.UTF8.GetString(bytes);
        }

        private int readInt(string what)
        {
            int value = 0;
            for (int i = 0; i < 4; i++)
            {
                // Big-endian: bytes 00 00 01 02 give 258, and FF FF FF FF overflow into the sign
                // bit to give -1.
                value = (value << 8) | readByte(what);
            }
            return value;
        }

        private long readLong(string what)
        {
            // Casting each half to uint before widening stops sign extension, so a low half of -1
            // stays 4294967295 instead of setting all 64 bits.
            long high = (uint)readInt(what);
            long low = (uint)readInt(what);
            return (high << 32) | low;
        }

        private int readByte(string what)
        {
            if (_position == _length)
            {
                fill(what);
            }
            return _buffer[_position++];
        }

        /// <summary>
        /// Waits for more bytes. The end of the stream throws "expected ... at end of file", and
        /// a closed stream an IOException.
        /// </summary>
        private void fill(string what)
        {
            int count;
            try
            {
                // Read may return fewer bytes than asked, and all of them are consumed before the
                // next fill.
                count = _stream.Read(_buffer, 0, _buffer.Length);
            }
            catch (ObjectDisposedException e)
            {
                throw new IOException("iHap stream is closed", e);
            }
            if (count <= 0)
            {
                throw new IhapProtocolException("expected " + what + " at end of file");
            }
            _position = 0;
            _length = count;
        }
    }
}
