/*
 * Hides a nullable date, down to the minute, inside an otherwise random GUID and reads it back.
 * EncodeDateToGuid starts from fresh random bytes and writes a row number of _pos into byte 1. It
 * then writes year, month, day, hour and minute into the byte positions that row names.
 * DecodeGuidToDate reads byte 1 to pick the same row. Bytes outside those positions keep their
 * random values, and seconds are never stored.
 */
using System;

namespace Lanlavik.Security
{
    public static class DateEncoding
    {
        /// <summary>
        /// Each row lists five indices into the 16-byte GUID array, one each for year, month, day,
        /// hour and minute in that column order; byte 1 of the GUID holds the row number.
        /// </summary>
        private static readonly int[,] _pos = {
                                                  {8,14,12,6,2},
                                                  {5,10,7,2,12},
                                                  {3,15,0,12,5},
                                                  {10,7,2,13,3},
                                                  {9,3,6,0,8},
                                                  {6,15,3,10,11},
                                                  {0,11,5,8,6},
                                                  {2,0,10,7,3},
                                                  {7,2,9,11,0}
                                              };

        /// <summary>
        /// Written to byte 1 for a null date; DecodeGuidToDate checks for it before indexing _pos.
        /// </summary>
        private const int _posNullDate = 9;

        public static Guid EncodeDateToGuid(DateTime? date)
        {
            var buf = Guid.NewGuid().ToByteArray();

            if (!date.HasValue)
            {
                buf[1] = (byte) _posNullDate;
                return new Guid(buf);
            }

            // Next's upper bound is exclusive, so the row is drawn from 0 to 7 and the same date
            // can encode to different GUIDs.
            var typePos = new Random(Environment.TickCount).Next(0, 8);
            buf[1] = (byte)typePos;

            // The year is kept in one byte as an offset from 2000, so years before 2000 are stored
            // as 0 and decode as 2000.
            buf[_pos[typePos, 0]] = (byte)(date.Value.Year>=2000?date.Value.Year-2000:0);
            buf[_pos[typePos, 1]] = (byte)date.Value.Month;
            buf[_pos[typePos, 2]] = (byte)date.Value.Day;
            buf[_pos[typePos, 3]] = (byte)date.Value.Hour;
            buf[_pos[typePos, 4]] = (byte)date.Value.Minute;
            return new Guid(buf);

        }

        public static DateTime? DecodeGuidToDate(Guid value)
        {
            var buf = value.ToByteArray();
            int typePos = buf[1];

            if (typePos==_posNullDate)
                return null;

            // Adds 2000 back to the year byte and sets seconds to 0. If byte 1 is past the table's
            // rows, indexing throws IndexOutOfRangeException. If the bytes form no valid date, the
            // DateTime constructor throws ArgumentOutOfRangeException.
            return new DateTime(buf[_pos[typePos, 0]] + 2000, buf[_pos[typePos, 1]], buf[_pos[typePos, 2]], buf[_pos[typePos, 3]], buf[_pos[typePos, 4]], 0);
        }
    }
}
