/*
 * Tracks which indices in the inclusive range 0..upperBound are in use, storing each used span as
 * a Point whose X is the first index and Y the last. AddRange and AddValues mark spans as used,
 * reject any overlap and merge spans that touch. RemoveRange deletes a wholly unused span,
 * shifting later spans left and shrinking the bound. FindRange and GetUnusedRanges read the gaps
 * between spans. The queries walk usedRanges in order and rely on it staying sorted and disjoint;
 * Reset empties it and sets a new bound.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace Ranges
{
    /// <summary>
    /// 索引范围，从0开始
    /// </summary>
    class RangeSet
    {
        /// <summary>
        /// Largest allowed index, inclusive: AddRange rejects an end above it, and GetUnusedRanges
        /// reports free space up to and including it.
        /// </summary>
        int upperBound;
        /// <summary>
        /// Used spans as inclusive (X, Y) pairs sorted by X; AddRange and RemoveRange keep them
        /// disjoint and merge neighbours that become adjacent, so 3-5 and 6-8 are never stored as
        /// two entries.
        /// </summary>
        List<Point> usedRanges;

        /// <summary>
        /// With the bound left at 0, only index 0 can be added until Reset raises it.
        /// </summary>
        public  RangeSet()
        {
            upperBound = 0;
            usedRanges = new List<Point>();
        }

        public  RangeSet(int upperBound)
        {
            this.upperBound = upperBound;
            usedRanges = new List<Point>();
        }

        /// <summary>
        /// 获取索引范围的上界
        /// </summary>
        public int GetMaxValue()
        {
            return upperBound;
        }

        /// <summary>
        /// 将索引范围的上界设置为特定值，并清空已使用的数据。
        /// </summary>
        /// <param name="newUpperBound"></param>
        public void Reset(int newUpperBound)
        {
            upperBound = newUpperBound;
            usedRanges.Clear();
        }

        /// <summary>
        /// 增加已使用的连续数值，可用于构建Rows或Cols
        /// </summary>
        /// <param name="numbers"></param>
        public void AddValues(List<int> numbers)
        {
            // Each number becomes a one-wide span, so consecutive values merge whatever their
            // order: adding 5, 3, 4 gives 5-5, then 3-3 and 5-5, then 3-5. A repeated number
            // throws the overlap exception.
            for (int i = 0, count = numbers.Count; i < count; i++)
            {
                AddRange(numbers[i], 1);
            }
        }

        /// <summary>
        /// 插入已使用的数据范围，与相邻的范围合并
        /// </summary>
        /// <param name="startNumber">起始索引</param>
        /// <param name="count"></param>
        public void AddRange(int startNumber, int count)
        {
            // Inclusive end: start 3 with count 3 covers 3..5.
            int endNumber = startNumber + count - 1;
            int pointCount;
            int pointIndex;

            if (startNumber < 0)
                throw new Exception("超出数据范围。");

            if (endNumber > upperBound)
                throw new Exception("超出数据范围。");

            pointCount = usedRanges.Count;

            // Looks for the first stored span that starts after the new one; every span before it
            // has already been checked to end before startNumber, so only the previous span can
            // touch the new one.
            for (pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                Point currentPoint = usedRanges[pointIndex];

                if (currentPoint.X == startNumber)
                    throw new Exception("数据范围重叠。");

                // Ranges starting before the new one are rejected if they reach its start, and
                // skipped otherwise.
                if (currentPoint.X < startNumber && currentPoint.Y >= startNumber)
                    throw new Exception("数据范围重叠。");

                if (currentPoint.X < startNumber)
                    continue;

                if (currentPoint.X <= endNumber)
                {
                    //endNumber在currentPoint之内，Reject之
                    throw new Exception("数据范围重叠。");
                }

                // At index 0 there is no earlier span, so the only possible merge is with the
                // following span.
                if (pointIndex == 0)
                {
                    if (endNumber + 1 == currentPoint.X)
                    {
                        // endNumber与currentPoint邻接
                        usedRanges[pointIndex] = new Point(startNumber, currentPoint.Y);
                    }
                    else
                    {
                        usedRanges.Insert(pointIndex, new Point(startNumber, endNumber));
                    }
                }
                else
                {
                    Point preCurrentPoint = usedRanges[pointIndex - 1];
                    bool adjoinsPre = preCurrentPoint.Y + 1 == startNumber;
                    bool adjoinsCurrent = endNumber + 1 == currentPoint.X;

                    // Example: with 0-2 and 6-8 stored, adding 3..5 touches both, so 0-2 becomes
                    // 0-8 and 6-8 is removed.
                    if (adjoinsPre && adjoinsCurrent)
                    {
                        //与前后两个区间都邻接
                        usedRanges[pointIndex - 1] = new Point(preCurrentPoint.X, currentPoint.Y);
                        usedRanges.Remove(currentPoint);
                    }
                    else if (adjoinsPre)
                    {
                        //与区间前者邻接
                        usedRanges[pointIndex - 1] = new Point(preCurrentPoint.X, endNumber);
                    }
                    else if (adjoinsCurrent)
                    {
                        usedRanges[pointIndex] = new Point(startNumber, currentPoint.Y);
                    }
                    else
                    {
                        usedRanges.Insert(pointIndex, new Point(startNumber, endNumber));
                    }
                }

                // Exactly one insert or merge happens; the list has changed, so the scan must stop
                // here.
                break;
            }

            // 新的Range位于所有旧的Ranges之后
            if (pointIndex == pointCount)
            {
                // An empty list just takes the new span; otherwise the new span extends the last
                // one when it starts right after it, or is appended.
                if (pointCount <= 0)
                {
                    usedRanges.Add(new Point(startNumber, endNumber));
                }
                else
                {
                    Point lastPoint = usedRanges[pointCount - 1];
                    if (lastPoint.Y + 1 == startNumber)
                        usedRanges[pointCount - 1] = new Point(lastPoint.X, endNumber);
                    else
                        usedRanges.Add(new Point(startNumber, endNumber));
                }
            }
        }

        /// <summary>
        /// 移除未使用的数据范围，其后已使用的数据范围随之前移。
        /// </summary>
        /// <param name="startNumber"></param>
        /// <param name="count"></param>
        public void RemoveRange(int startNumber, int count)
        {
            int endNumber = startNumber + count - 1;
            int pointCount;
            int pointIndex;

            if (startNumber < 0)
                throw new Exception("超出数据范围。");

            if (endNumber > upperBound)
                throw new Exception("超出数据范围。");

            pointCount = usedRanges.Count;

            // A used span containing startNumber or endNumber, or starting inside the span,
            // throws, so only wholly free indices are ever removed.
            for (pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                Point currentPoint = usedRanges[pointIndex];

                if (currentPoint.X <= startNumber && currentPoint.Y >= startNumber)
                    throw new Exception("不能移除已被使用的数据范围。");

                // Rejects when the removed range's end falls inside a used range.
                if (currentPoint.X <= endNumber && currentPoint.Y >= endNumber)
                    throw new Exception("不能移除已被使用的数据范围。");

                // Rejects when a used range starts inside the removed span.
                if (currentPoint.X >= startNumber && currentPoint.X <= endNumber)
                    throw new Exception("不能移除已被使用的数据范围。");

                if (currentPoint.X < startNumber)
                    continue;

                // This is the first span after the removed gap: it and every later span move down
                // by count to close the gap.
                for (int i = pointIndex; i < pointCount; i++)
                {
                    Point p = usedRanges[i];
                    usedRanges[i] = new Point(p.X - count, p.Y - count);
                }

                currentPoint = usedRanges[pointIndex];

                // Closing the gap can make the shifted span touch the previous one. Example: with
                // 0-2 and 6-8 stored, RemoveRange(3, 3) turns 6-8 into 3-5, which merges into 0-5.
                if (pointIndex > 0)
                {
                    Point preCurrentPoint = usedRanges[pointIndex - 1];
                    if (preCurrentPoint.Y + 1 == currentPoint.X)
                    {
                        usedRanges[pointIndex - 1] = new Point(preCurrentPoint.X, currentPoint.Y);
                        usedRanges.Remove(currentPoint);
                    }
                }

                break;
            }

            // Runs even when no span follows the gap, so the bound always shrinks by count; in the
            // example above a bound of 10 becomes 7.
            upperBound -= count;
        }

        /// <summary>
        /// 检索起始索引附近未使用的数据范围
        /// </summary>
        /// <param name="startNumber"></param>
        /// <param name="count"></param>
        public void FindRange(ref int startNumber, ref int count)
        {
            // Both arguments are in and out: on return startNumber is the start of a free window
            // near the request and count its length, or 0 when nothing is free there.
            if (count <= 0)
                throw new Exception("检索的数据超出数据范围。");
            if (startNumber < 0)
                throw new Exception("检索的数据超出数据范围。");

            int endNumber = startNumber + count - 1;

            int pointIndex;
            for (pointIndex = 0; pointIndex < usedRanges.Count; pointIndex++)
            {
                Point currentPoint = usedRanges[pointIndex];

                // The window starts inside a used span. If it also ends there nothing is free;
                // otherwise it slides to just after the span, keeping its length. Example: with
                // 2-4 stored, start 3 count 3 becomes 5..7.
                if (currentPoint.X <= startNumber && currentPoint.Y >= startNumber)
                {
                    if (endNumber <= currentPoint.Y)
                    {
                        count = 0;
                        return;
                    }

                    startNumber = currentPoint.Y + 1;
                    endNumber = startNumber + count - 1;
                }
                else if (currentPoint.X <= endNumber && currentPoint.Y >= endNumber)
                {
                    // Only the window's end lies inside this span, so the window slides left to
                    // end just before it, clamped at 0 and after the previous span. Example: with
                    // 5-7 stored, start 3 count 4 becomes 1..4.
                    endNumber = currentPoint.X - 1;
                    startNumber = endNumber - count + 1;
                    if (startNumber < 0)
                        startNumber = 0;
                    if (pointIndex > 0 && startNumber <= usedRanges[pointIndex - 1].Y)
                        startNumber = usedRanges[pointIndex - 1].Y + 1;
                }

                // Spans wholly before the window are passed over; the first span at or after its
                // start ends the scan, cutting the window short if that span begins inside it.
                if (currentPoint.X < startNumber)
                    continue;

                if (currentPoint.X <= endNumber)
                    endNumber = currentPoint.X - 1;

                break;
            }

            // Clamp to the bound and derive the length from the final window; a start beyond the
            // bound would give a negative length, which becomes 0.
            if (endNumber > upperBound)
                endNumber = upperBound;

            count = endNumber + 1 - startNumber;
            if (count < 0)
                count = 0;
        }

        /// <summary>
        /// 获取未使用的数据范围
        /// </summary>
        /// <param name="freeRangeCount"></param>
        /// <returns></returns>
        public List<Point> GetUnusedRanges(out int freeRangeCount)
        {
            // Sums the number of free indices, not the number of gaps. Example: with bound 10 and
            // spans 2-4 and 7-8 the gaps are 0-1, 5-6 and 9-10, giving 6.
            freeRangeCount = 0;

            List<Point> ranges = new List<Point>();

            for (int i = 0, count = usedRanges.Count; i < count; i++)
            {
                Point currentPoint = usedRanges[i];
                // A gap before the first span exists only when that span starts above 0; later
                // gaps lie between consecutive spans, which relies on the list being sorted.
                if (i == 0)
                {
                    if (currentPoint.X > 0)
                    {
                        freeRangeCount += InsertFreeRange(ranges, 0, currentPoint.X - 1);
                    }
                }
                else
                {
                    Point prePoint = usedRanges[i - 1];
                    if (prePoint.Y + 1 < currentPoint.X)
                    {
                        freeRangeCount += InsertFreeRange(ranges, prePoint.Y + 1, currentPoint.X - 1);
                    }
                }

            }

            // The tail gap runs up to the bound inclusive; with no spans at all the whole of
            // 0..upperBound is one free gap.
            if (usedRanges.Count > 0)
            {
                Point lastPoint = usedRanges[usedRanges.Count - 1];
                if (lastPoint.Y + 1 <= upperBound)
                {
                    freeRangeCount += InsertFreeRange(ranges, lastPoint.Y + 1, upperBound);
                }
            }
            else
            {
                freeRangeCount += InsertFreeRange(ranges, 0, upperBound);
            }

            return ranges;
        }

        /// <summary>
        /// 获取已使用的数据范围
        /// </summary>
        /// <returns></returns>
        public List<Point> GetRanges()
        {
            // Returns the stored list itself, so changes a caller makes to it alter this set and
            // the sorted, merged layout the other methods rely on.
            return usedRanges;
        }

        /// <summary>
        /// 判断索引是否处于已使用的范围的数据范围内。
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public bool Contains(int number)
        {
            // Linear scan testing each span's inclusive bounds; it checks every span rather than
            // stopping early on the sort order.
            int size = usedRanges.Count;

            for (int i = 0; i < size; i++)
            {
                Point endPoint = usedRanges[i];

                if (number < endPoint.X)
                    continue;

                if (number > endPoint.Y)
                    continue;

                return true;
            }

            return false;
        }



        /// <summary>
        /// Appends the inclusive gap and returns its length, e.g. 5..6 gives 2.
        /// </summary>
        private int InsertFreeRange(List<Point> ranges, int startNumber, int endNumber)
        {
            ranges.Add(new Point(startNumber, endNumber));
            return endNumber - startNumber + 1;
        }

        /// <summary>
        /// Formats the bound and each span, e.g. "TSRange[10]:0-2,6-8"; with no spans nothing
        /// follows the colon.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s;

            s = new StringBuilder("TSRange[" + upperBound.ToString() + "]:");
            int size = usedRanges.Count;
            for (int i = 0; i < size; i++)
            {
                if (i > 0)
                    s.Append(",");
                Point p = usedRanges[i];
                s.Append(p.X.ToString() + "-" + p.Y.ToString());
            }
            return s.ToString();
        }
    }
}
