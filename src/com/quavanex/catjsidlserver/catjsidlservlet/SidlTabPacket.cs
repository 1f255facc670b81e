/*
 * Joins byte packets into one readable run: AddPacket appends a packet and adds its size to the
 * total, and GetBytes moves a forward-only cursor (packet index plus offset in that packet)
 * through them, with a running count of all bytes read.
 */
using System;
using java.util;

namespace com.quavanex.catjsidlserver.catjsidlservlet
{
    ///Table of packets read as one sequence of bytes.
    public class SidlTabPacket
    {
        private Vector _packets = new Vector(4);

        private int _length;

        private int _pos;

        private int _packet;

        private int _packetPos;

        public virtual void AddPacket(sbyte[] iPacket)
        {
            _packets.addElement(iPacket);
            _length += iPacket.Length;
        }

        public virtual int GetLength()
        {
            return _length;
        }

        public virtual int GetPos()
        {
            return _pos;
        }

        ///Copies the next iLen bytes, over as many packets as needed, into oBuff at iOffset.
        public virtual void GetBytes(sbyte[] oBuff, int iOffset, int iLen)
        {
            int done = 0;
            while (done < iLen)
            {
                sbyte[] packet = (sbyte[]) _packets.elementAt(_packet);
                // Example: with packets of 3 and 5 bytes, GetBytes(b, 0, 4) copies 3 bytes and
                // then 1, leaving the cursor on packet 1 at offset 1 and the position at 4.
                int n = System.Math.Min(packet.Length - _packetPos, iLen - done);
                java.lang.System.arraycopy(packet, _packetPos, oBuff, iOffset + done, n);
                done += n;
                _packetPos += n;
                if (_packetPos == packet.Length)
                {
                    _packet++;
                    _packetPos = 0;
                }
            }
            _pos += iLen;
        }
    }
}
