/*
 * Two fixed-size circular queues with the same logic, one storing DebugRecord items and one
 * storing raw bytes. Each keeps a head index (oldest item) and a tail index (next write slot) over
 * an array of nMaxLen slots. Head equal to tail means empty, so at most nMaxLen − 1 items are
 * held. Enqueue never fails: when a write makes tail catch up with head, head advances and the
 * oldest item is dropped. Readers consume with Dequeue, inspect with Peek, Tail or the index
 * lookups, or copy everything oldest-first with GetAllData, and a lock on the array serialises
 * Enqueue, Dequeue, Peek and GetAllData against each other.
 */
using MiniDtu_Pro.Entity.Debug;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace MiniDtu_Pro.Entity.Queue
{
    /// <summary>
    /// Count, the index lookups and the snapshot all read the same _nHead/_nTail pair that Enqueue,
    /// Dequeue and Clear move.
    /// </summary>
    class RingBufferDebugRecord
    {
        /// <summary>
        /// Derives the length from the two indices. When the data wraps, for example with size 5,
        /// head 3 and tail 1, it gives 1 + 5 − 3 = 3 (slots 3, 4 and 0).
        /// </summary>
        public int Count
        {
            get
            {
                if (this._nTail == this._nHead)
                {
                    return 0;
                }
                return (this._nTail > this._nHead) ? (this._nTail - this._nHead) : (this._nTail + this._nSize - this._nHead);
            }
        }

        public int HeadIndex
        {
            get
            {
                return this._nHead;
            }
        }

        public int TailIndex
        {
            get
            {
                return this._nTail;
            }
        }

        /// <summary>
        /// nMaxLen counts the one slot that always stays free. A size of 1 leaves the queue
        /// permanently empty, because every enqueue moves head onto tail. A size of 0 makes the
        /// modulo in Enqueue throw DivideByZeroException.
        /// </summary>
        public RingBufferDebugRecord(int nMaxLen)
        {
            this._nSize = nMaxLen;
            this._nTail = 0;
            this._nHead = 0;
            this._buffer = new DebugRecord[nMaxLen];
        }

        /// <summary>
        /// Returns the free slots, counting the slot that always stays unused. With size 4, head 1
        /// and tail 0 it gives 4 − (0 − 1 + 4) % 4 = 1, so a full queue reports 1, never 0.
        /// </summary>
        public int get_queue_left_size()
        {
            return this._nSize - (this._nTail - this._nHead + this._nSize) % this._nSize;
        }

        /// <summary>
        /// Writes at tail and then advances it. With size 4 and three items (head 0, tail 3), a
        /// fourth write wraps tail to 0, which meets head and pushes head to 1. The oldest item is
        /// dropped and Count stays 3.
        /// </summary>
        public void Enqueue(DebugRecord nData)
        {
            lock (this._buffer)
            {
                this._buffer[this._nTail] = nData;
                this._nTail = (this._nTail + 1) % this._nSize;
                if (this._nTail == this._nHead)
                {
                    this._nHead = (this._nHead + 1) % this._nSize;
                }
            }
        }

        /// <summary>
        /// Returns the oldest item and advances head; the slot is not cleared, so the reference
        /// stays in the array until it is overwritten. An empty queue throws
        /// InvalidOperationException.
        /// </summary>
        public DebugRecord Dequeue()
        {
            if (this._nTail == this._nHead)
            {
                throw new InvalidOperationException("队列为空");
            }
            lock (this._buffer)
            {
                DebugRecord result = this._buffer[this._nHead];
                this._nHead = (this._nHead + 1) % this._nSize;
                return result;
            }
        }

        /// <summary>
        /// Resets both indices to 0 without touching the array; old entries stay stored but fall
        /// outside the head-to-tail range, so no accessor returns them.
        /// </summary>
        public void Clear()
        {
            lock (this)
            {
                this._nTail = 0;
                this._nHead = 0;
            }
        }

        /// <summary>
        /// Reads the oldest item like Dequeue but leaves head where it is.
        /// </summary>
        public DebugRecord Peek()
        {
            if (this._nTail == this._nHead)
            {
                throw new InvalidOperationException("队列为空");
            }
            lock (this._buffer)
            {
                return this._buffer[this._nHead];
            }
        }

        public bool IsEmpty()
        {
            if (this._nTail == this._nHead)
            {
                return true;
            }
            lock (this._buffer)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the newest item, which sits just before tail; when tail is 0, that item is in
        /// the last array slot.
        /// </summary>
        public DebugRecord Tail()
        {
            if (this._nTail == this._nHead)
            {
                throw new InvalidOperationException("队列为空");
            }
            if (this._nTail == 0)
            {
                return this._buffer[this._nSize - 1];
            }
            return this._buffer[this._nTail - 1];
        }

        /// <summary>
        /// Index 0 is the oldest item; the logical index is mapped to an array slot and then
        /// checked again against the live range.
        /// </summary>
        public DebugRecord GetDataByIndex(int nDataIndex)
        {
            int nPos = this.GetPosByIndex(nDataIndex);
            return this.GetDataByPos(nPos);
        }

        /// <summary>
        /// Adds the index to head and wraps once: with size 5, head 3 and index 2 the sum is 5,
        /// which becomes slot 0. An index at or past Count lands on a free slot and throws.
        /// </summary>
        public int GetPosByIndex(int nIndex)
        {
            if (nIndex >= this._nSize)
            {
                throw new InvalidOperationException("非法索引");
            }
            if (this._nTail == this._nHead)
            {
                throw new InvalidOperationException("队列为空");
            }
            int num = this._nHead + nIndex;
            if (num >= this._nSize)
            {
                num -= this._nSize;
            }
            if (this.IsExistsThePos(num))
            {
                return num;
            }
            throw new InvalidOperationException("指定索引处超出范围");
        }

        /// <summary>
        /// Takes a raw array slot, not a logical index; a slot outside the live range throws.
        /// </summary>
        public DebugRecord GetDataByPos(int nPos)
        {
            if (this.IsExistsThePos(nPos))
            {
                return this._buffer[nPos];
            }
            throw new InvalidOperationException("指定索引超出范围");
        }

        /// <summary>
        /// When tail is ahead of head, the live slots are the contiguous range [head, tail);
        /// otherwise they wrap and cover [head, size) plus [0, tail).
        /// </summary>
        public bool IsExistsThePos(int nPos)
        {
            if (nPos >= this._nSize || nPos < 0 || this._nHead == this._nTail)
            {
                return false;
            }
            return (this._nTail > this._nHead) ? (nPos >= this._nHead && nPos < this._nTail) : (nPos < this._nTail || nPos >= this._nHead);
        }

        /// <summary>
        /// Returns null rather than an empty array when the queue is empty, so callers must check
        /// for null. Otherwise it copies items oldest to newest, splitting the copy at the end of
        /// the array when the data wraps.
        /// </summary>
        public DebugRecord[] GetAllData()
        {
            if (this._nTail == this._nHead)
            {
                return null;
            }
            lock (this._buffer)
            {
                List<DebugRecord> list = new List<DebugRecord>();
                if (this._nHead < this._nTail)
                {
                    for (int i = this._nHead; i < this._nTail; i++)
                    {
                        list.Add(this._buffer[i]);
                    }
                }
                else
                {
                    for (int j = this._nHead; j < this._nSize; j++)
                    {
                        list.Add(this._buffer[j]);
                    }
                    for (int k = 0; k < this._nTail; k++)
                    {
                        list.Add(this._buffer[k]);
                    }
                }
                return list.ToArray();
            }
        }
        /// <summary>
        /// These indices are public, so any outside write must keep them within [0, size) for the
        /// modulo arithmetic and the range checks to hold.
        /// </summary>
        public int _nHead;
        public int _nTail;
        private readonly DebugRecord[] _buffer;
        private readonly int _nSize;
    }

    /// <summary>
    /// Byte version of the same ring: same index arithmetic, overwrite-on-full behaviour and
    /// exceptions, with a byte array as both storage and lock object.
    /// </summary>
    class RingBufferRev
    {
        public int Count
        {
            get
            {
                if (this._nTail == this._nHead)
                {
                    return 0;
                }
                return (this._nTail > this._nHead) ? (this._nTail - this._nHead) : (this._nTail + this._nSize - this._nHead);
            }
        }

        public int HeadIndex
        {
            get
            {
                return this._nHead;
            }
        }

        public int TailIndex
        {
            get
            {
                return this._nTail;
            }
        }

        /// <summary>
        /// As with the record queue, nMaxLen − 1 bytes fit, and each further Enqueue on a full
        /// buffer drops the oldest byte.
        /// </summary>
        public RingBufferRev(int nMaxLen)
        {
            this._nSize = nMaxLen;
            this._nTail = 0;
            this._nHead = 0;
            this._buffer = new byte[nMaxLen];
        }

        public int get_queue_left_size()
        {
            return this._nSize - (this._nTail - this._nHead + this._nSize) % this._nSize;
        }

        /// <summary>
        /// Never blocks or fails on a full buffer; the wrap moves head forward, so the buffer keeps
        /// only the most recent bytes.
        /// </summary>
        public void Enqueue(byte nData)
        {
            lock (this._buffer)
            {
                this._buffer[this._nTail] = nData;
                this._nTail = (this._nTail + 1) % this._nSize;
                if (this._nTail == this._nHead)
                {
                    this._nHead = (this._nHead + 1) % this._nSize;
                }
            }
        }

        /// <summary>
        /// Takes bytes in arrival order. Check IsEmpty or Count first, because an empty buffer
        /// throws instead of returning a marker value.
        /// </summary>
        public byte Dequeue()
        {
            if (this._nTail == this._nHead)
            {
                throw new InvalidOperationException("队列为空");
            }
            lock (this._buffer)
            {
                byte result = this._buffer[this._nHead];
                this._nHead = (this._nHead + 1) % this._nSize;
                return result;
            }
        }

        /// <summary>
        /// Only resets the indices; the byte values stay in the array but can no longer be reached.
        /// </summary>
        public void Clear()
        {
            lock (this)
            {
                this._nTail = 0;
                this._nHead = 0;
            }
        }

        public byte Peek()
        {
            if (this._nTail == this._nHead)
            {
                throw new InvalidOperationException("队列为空");
            }
            lock (this._buffer)
            {
                return this._buffer[this._nHead];
            }
        }

        /// <summary>
        /// Empty is decided only by head equal to tail; a full buffer never reaches that state,
        /// because Enqueue moves head first.
        /// </summary>
        public bool IsEmpty()
        {
            if (this._nTail == this._nHead)
            {
                return true;
            }
            lock (this._buffer)
            {
                return false;
            }
        }

        public byte Tail()
        {
            if (this._nTail == this._nHead)
            {
                throw new InvalidOperationException("队列为空");
            }
            if (this._nTail == 0)
            {
                return this._buffer[this._nSize - 1];
            }
            return this._buffer[this._nTail - 1];
        }

        /// <summary>
        /// Logical index 0 is the oldest byte still held.
        /// </summary>
        public byte GetDataByIndex(int nDataIndex)
        {
            int nPos = this.GetPosByIndex(nDataIndex);
            return this.GetDataByPos(nPos);
        }

        public int GetPosByIndex(int nIndex)
        {
            if (nIndex >= this._nSize)
            {
                throw new InvalidOperationException("非法索引");
            }
            if (this._nTail == this._nHead)
            {
                throw new InvalidOperationException("队列为空");
            }
            int num = this._nHead + nIndex;
            if (num >= this._nSize)
            {
                num -= this._nSize;
            }
            if (this.IsExistsThePos(num))
            {
                return num;
            }
            throw new InvalidOperationException("指定索引处超出范围");
        }

        public byte GetDataByPos(int nPos)
        {
            if (this.IsExistsThePos(nPos))
            {
                return this._buffer[nPos];
            }
            throw new InvalidOperationException("指定索引超出范围");
        }

        public bool IsExistsThePos(int nPos)
        {
            if (nPos >= this._nSize || nPos < 0 || this._nHead == this._nTail)
            {
                return false;
            }
            return (this._nTail > this._nHead) ? (nPos >= this._nHead && nPos < this._nTail) : (nPos < this._nTail || nPos >= this._nHead);
        }

        /// <summary>
        /// Returns the held bytes oldest-first as a new array, or null when the buffer is empty.
        /// </summary>
        public byte[] GetAllData()
        {
            if (this._nTail == this._nHead)
            {
                return null;
            }
            lock (this._buffer)
            {
                List<byte> list = new List<byte>();
                if (this._nHead < this._nTail)
                {
                    for (int i = this._nHead; i < this._nTail; i++)
                    {
                        list.Add(this._buffer[i]);
                    }
                }
                else
                {
                    for (int j = this._nHead; j < this._nSize; j++)
                    {
                        list.Add(this._buffer[j]);
                    }
                    for (int k = 0; k < this._nTail; k++)
                    {
                        list.Add(this._buffer[k]);
                    }
                }

                return list.ToArray();
            }
        }
        /// <summary>
        /// Public indices; any outside write must keep them in [0, size).
        /// </summary>
        public int _nHead;
        public int _nTail;
        private readonly byte[] _buffer;
        private readonly int _nSize;
    }
}
