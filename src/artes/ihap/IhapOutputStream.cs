// iHap wire format. Numbers are big-endian, as Java's DataOutputStream writes them.
//   unit     = boolean [call]     boolean is one byte, 0 = false, 1 = true. true is a ping: nothing
//                                 follows and no reply comes back. false: one call follows and
//                                 exactly one reply comes back on the same connection.
//   call     = string:name int32:argumentCount value*
//                                 name is ProtocolMapping_v1.getOverloadMethodName (the method name).
//   reply    = 'R' value          success with the return value ('N' for a void method)
//            | 'F' string:code string:message
//                                 fault; code is the FaultCode member name, message the exception's.
//   string   = int32:byteCount byte*   UTF-8; byteCount -1 stands for null
//   value    = 'N'                null
//            | 'B' boolean        bool
//            | 'I' int32          int
//            | 'L' int64          long
//            | 'D' int64          double, its IEEE 754 bits
//            | 'S' string         string
//            | 'd' int64          DateTime as milliseconds since 1970-01-01 UTC (Local is converted
//                                 to UTC, Unspecified is taken as UTC); read back as DateTimeKind.Utc
//            | 'E' string:type string:member
//                                 enum, by member name
//            | 'A' string:elementType int32:count value*
//                                 one-dimensional array of that element type
//            | 'O' string:type int32:count (string:property value)*
//                                 object: its public read/write instance properties, inherited ones
//                                 included, by name; the reader creates it with its parameterless
//                                 constructor
//   Tags are single ASCII bytes. Type names are .NET full names; the reader finds them in the
//   loaded assemblies. The end of the stream inside a unit throws IhapProtocolException
//   "expected <what> at end of file".
using System;
using System.IO;
using System.Reflection;
using System.Text;
using com.daltenor.artes.ihap.serialize;

namespace com.daltenor.artes.ihap
{
    /// <summary>
    /// Writes iHap units. Everything is collected in memory and only Flush sends it, so a unit
    /// goes out in one piece.
    /// </summary>
    public class IhapOutputStream
    {
        private static readonly long EpochTicks = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;

        private static readonly ProtocolMapping _protocolMapping = new ProtocolMapping_v1();

        private readonly Stream _stream;
        private readonly MemoryStream _buffer = new MemoryStream();

        public IhapOutputStream(Stream stream)
        {
            _stream = stream;
        }

        /// <summary>
        /// Starts a unit: true is a ping, false announces a call.
        /// </summary>
        public void writeBoolean(bool value)
        {
            _buffer.WriteByte(value ? (byte)1 : (byte)0);
        }

        public void call(MethodInfo method, object[] args)
        {
            writeString(_protocolMapping.getOverloadMethodName(method));
            int count = args == null ? 0 : args.Length;
            writeInt(count);
            for (int i = 0; i < count; i++)
            {
                writeValue(args[i]);
            }
        }

        public void writeSuccessReply(object value)
        {
            _buffer.WriteByte((byte)'R');
            writeValue(value);
        }

        public void writeFaultReply(FaultCode faultCode, Exception exception)
        {
            _buffer.WriteByte((byte)'F');
            writeString(faultCode.ToString());
            writeString(exception == null ? null : exception.Message);
        }

        /// <summary>
        /// Sends what was written. A closed stream gives an IOException, and the data written
        /// since the last Flush is dropped in any case.
        /// </summary>
        public void Flush()
        {
            try
            {
                if (_buffer.Length > 0)
                {
                    _stream.Write(_buffer.GetBuffer(), 0, (int)_buffer.Length);
                }
                _stream.Flush();
            }
            catch (ObjectDisposedException e)
            {
                throw new IOException("iHap stream is closed", e);
            }
            finally
            {
                _buffer.SetLength(0);
            }
        }

        private void writeValue(object value)
        {
            if (value == null)
            {
                _buffer.WriteByte((byte)'N');
                return;
            }
            Type type = value.GetType();
            if (value is bool)
            {
                _buffer.WriteByte((byte)'B');
                writeBoolean((bool)value);
            }
            else if (value is int)
            {
                _buffer.WriteByte((byte)'I');
                writeInt((int)value);
            }
            else if (value is long)
            {
                _buffer.WriteByte((byte)'L');
                writeLong((long)value);
            }
            else if (value is double)
            {
                _buffer.WriteByte((byte)'D');
                writeLong(BitConverter.DoubleToInt64Bits((double)value));
            }
            else if (value is string)
            {
                _buffer.WriteByte((byte)'S');
                writeString((string)value);
            }
            else if (value is DateTime)
            {
                _buffer.WriteByte((byte)'d');
                writeLong(toMilliseconds((DateTime)value));
            }
            else if (type.IsEnum)
            {
                _buffer.WriteByte((byte)'E');
                writeString(type.FullName);
                writeString(value.ToString());
            }
            else if (type.IsArray && type.GetArrayRank() == 1)
            {
                Array array = (Array)value;
                _buffer.WriteByte((byte)'A');
                writeString(type.GetElementType().FullName);
                writeInt(array.Length);
                foreach (object item in array)
                {
                    writeValue(item);
                }
            }
            else if (type.IsClass && !type.IsArray)
            {
                PropertyInfo[] properties = TypeLookup.getProperties(type);
                _buffer.WriteByte((byte)'O');
                writeString(type.FullName);
                writeInt(properties.Length);
                foreach (PropertyInfo property in properties)
                {
                    writeString(property.Name);
                    writeValue(property.GetValue(value, null));
                }
            }
            else
            {
                throw new IhapProtocolException("iHap cannot write a value of type " + type.FullName);
            }
        }

        /// <summary>
        /// Milliseconds since 1970 UTC, rounded down as Java's Date does; every DateTime fits.
        /// </summary>
        private static long toMilliseconds(DateTime date)
        {
            if (date.Kind == DateTimeKind.Local)
            {
                date = date.ToUniversalTime();
            }
            long ticks = date.Ticks - EpochTicks;
            long milliseconds = ticks / TimeSpan.TicksPerMillisecond;
            if (ticks % TimeSpan.TicksPerMillisecond < 0)
            {
                milliseconds--;
            }
            return milliseconds;
        }

        private void writeString(string value)
        {
            if (value == null)
            {
                writeInt(-1);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            writeInt(bytes.Length);
            _buffer.Write(bytes, 0, bytes.Length);
        }

        private void writeInt(int value)
        {
            _buffer.WriteByte((byte)(value >> 24));
            _buffer.WriteByte((byte)(value >> 16));
            _buffer.WriteByte((byte)(value >> 8));
            _buffer.WriteByte((byte)value);
        }

        private void writeLong(long value)
        {
            writeInt((int)(value >> 32));
            writeInt((int)value);
        }
    }
}
