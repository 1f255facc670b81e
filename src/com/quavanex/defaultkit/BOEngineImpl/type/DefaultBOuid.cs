/*
 * Generates 32-character hexadecimal identifiers made of a per-process prefix and a per-instance
 * counter. The static constructor builds the 24-character prefix once. Each instance constructor
 * takes the next counter value under a lock and pads it to eight hex digits, and convertToString
 * joins the two parts into s_uid. All instances in the process share the counter, so instances
 * created one after another get consecutive suffixes.
 */
namespace com.quavanex.defaultkit.BOEngineImpl.type {
    /// <summary>
    /// This class is the Default implementation for BOuid for the 
    /// default implementation of the BOServer framework.</summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOuid;")] public sealed class DefaultBOuid:com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid {
        /// <summary>
        /// Guards the read and increment of _US so that concurrent constructors take distinct
        /// counter values.
        /// </summary>
        static object _Mutex;

        static sbyte[] _CommonPart;
        static sbyte[] _NetworkAddressArray;
        static sbyte[] _PIDArray;
        static sbyte[] _SArray;
        static int _US;

		/* The common part of the uids: network address (12), process id (4) and start time in seconds (8), in hexadecimal.
		*/
        static DefaultBOuid() {
            _Mutex = new System.Object();
            long address = 0;
            foreach (System.Net.NetworkInformation.NetworkInterface ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()) {
                byte[] mac = ni.GetPhysicalAddress().GetAddressBytes();
                // Keeps the first six-byte physical address that yields a nonzero value and packs
                // its bytes big-endian; if there is none, address stays 0 and is written as twelve
                // zeros. For example, 00-1A-2B-3C-4D-5E becomes "001a2b3c4d5e".
                if (address == 0 && mac.Length == 6)
                    foreach (byte b in mac) address = (address << 8) | b;
            }
            _NetworkAddressArray = com.ms.vjsharp.lang.StringImpl.getBytes(address.ToString("x12"));
            // Masking keeps the low 16 bits of the process id and the low 32 bits of the seconds
            // value, so each fits its four or eight padded hex digits exactly; the time is taken
            // when the class is first used.
            _PIDArray = com.ms.vjsharp.lang.StringImpl.getBytes((System.Diagnostics.Process.GetCurrentProcess().Id & 0xffff).ToString("x4"));
            _SArray = com.ms.vjsharp.lang.StringImpl.getBytes((java.lang.System.currentTimeMillis() / 1000 & 0xffffffffL).ToString("x8"));
            _CommonPart = new sbyte[24];
            System.Array.Copy(_NetworkAddressArray, 0, _CommonPart, 0, 12);
            System.Array.Copy(_PIDArray, 0, _CommonPart, 12, 4);
            System.Array.Copy(_SArray, 0, _CommonPart, 16, 8);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)] public sbyte[] _CurrentUS;

        [com.ms.vjsharp.cor.JavaFlags(4)] public System.String s_uid;
        [com.ms.vjsharp.cor.JavaFlags(4)] public System.String s_source;

        public DefaultBOuid():this(null) {
        }
        public DefaultBOuid(System.String _source) {
            lock (_Mutex) {
                System.String tmp = java.lang.Integer.toString(_US, 16);
                sbyte[] bytes = com.ms.vjsharp.lang.StringImpl.getBytes(tmp);

                // Pads the hex counter on the left with '0' to eight characters, so a counter of
                // 26 ("1a") becomes "0000001a"; values that already have eight digits are used as
                // they are.
                if (bytes.Length < 8) {
                    _CurrentUS = new sbyte[8];
                    int nbZero = 8 - bytes.Length;
                    System.String strZero = "0";
                    sbyte[] zero = com.ms.vjsharp.lang.StringImpl.getBytes(strZero);
                    sbyte zeroSbyte = zero[0];
                    int i = 0;
                    for (i = 0; i < nbZero; i++)
                        _CurrentUS[i] = zeroSbyte;
                    System.Array.Copy(bytes, 0, _CurrentUS, i, bytes.Length);
                }

                else
                    _CurrentUS = bytes;

                _US ++;
            }
            s_source = _source;
            s_uid = convertToString();
        }
        
		/* Converts the sbyte[] uid into a String.
		*/
        System.String convertToString() {
            int length = 32;
            sbyte[] _tmp = new sbyte[length];
            System.Array.Copy(_CommonPart, 0, _tmp, 0, 24);
            // The prefix fills positions 0 to 23 and the counter fills positions 24 to 31.
            System.Array.Copy(_CurrentUS, 0, _tmp, 24, 8);
            return com.ms.vjsharp.lang.StringImpl.createString(_tmp);
        }
        public void  setUID(System.String _uid) {
            // Replaces only the string form; getObjectUid follows the new value, while _CurrentUS
            // keeps the generated counter.
            s_uid = _uid;
        }
        public System.String getSourceName() {
            return s_source;
        }
        public System.String getAsString() {
            return s_uid;
        }
        public sbyte[] getObjectUid() {
            return com.ms.vjsharp.lang.StringImpl.getBytes(s_uid);
        }
		
		/* Clones the object.
		*/
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] [com.ms.vjsharp.cor.JavaFlags(4227077)] public System.Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
		/* Gets a string that describes the value of the object. 
		*/
        [com.ms.vjsharp.cor.JavaFlags(4227073)] public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
