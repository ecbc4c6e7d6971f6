/*
 * Turns recorded robot samples into CSV text and saves it to disk. A caller passes a StringBuilder
 * to PostProcess, which appends a header and one row per sample, stopping at the first large time
 * gap, and then hands the builder to WriteCSV. WriteCSV names the file from the current local
 * time, padded by getPaddedValue.
 */
using JalvaTor.Factories;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace JalvaTor.Devices.Robot
{
    internal class CSVutil
    {
        /// <summary>
        /// Largest allowed step, in seconds, between adjusted timestamps of consecutive rows.
        /// </summary>
        private static readonly double maxTimeSeparation = 0.5;
        public struct csvReadData
        {
            public uint time;
            public RobotPose pose;
            public bool start;
            public List<bool> flags;
        }

        /// <summary>
        /// Left-pads the decimal text to padAmt characters, e.g. 7 gives "07". Longer values such
        /// as a four-digit year are left unchanged, because the loop count is then zero or
        /// negative.
        /// </summary>
        private static string getPaddedValue(int value, int padAmt = 2, string padValue = "0")
        {
            string output = "";
            Console.WriteLine(value.ToString().Length);
            for(int i = 0; i < (padAmt-value.ToString().Length); i++)
            {
                output = output + padValue;
            }
            return output + value.ToString();
        }
        public static string CreateFileDateTime()
        {
            DateTime now = DateTime.Now;
            // Yields text such as "2024-03-07_09-05-02". Two calls within the same second give the
            // same name.
            return "" + getPaddedValue(now.Year, 2, "0") + "-" + getPaddedValue(now.Month, 2, "0") + "-" + getPaddedValue(now.Day, 2, "0") + "_" + 
                getPaddedValue(now.Hour, 2, "0") + "-" + getPaddedValue(now.Minute, 2, "0") + "-" + getPaddedValue(now.Second, 2, "0");

        }

        /// <summary>
        /// Returns false if writing stopped at a time gap. The rows written up to that point stay
        /// in csv.
        /// </summary>
        public static bool PostProcess(ref StringBuilder csv, List<csvReadData> allData)
        {
            double prevTime = 0;
            string output = "";
            output = "#time[s],x[mm],y[mm],z[mm],rx[deg],ry[deg],rz[deg],flags\n";
            csv.Append(output);
            for (int i = 0; i < allData.Count; ++i)
            {
                string flagsBinString = "";
                double timeStamp = FanucRobot.timeAdjustment(allData[i].time, allData[i].pose);
                output = "";
                // Numbers are written with a decimal point whatever the culture, since a comma
                // separates the columns.
                output = "" + timeStamp.ToString(CultureInfo.InvariantCulture); //timestamp
                 output += ","; //x_coord
                output += allData[i].pose.X.ToString(CultureInfo.InvariantCulture);
                output += ",";//y coord
                output += allData[i].pose.Y.ToString(CultureInfo.InvariantCulture);
                output += ","; //z coord
                output += allData[i].pose.Z.ToString(CultureInfo.InvariantCulture);
                output += ",";
                output += allData[i].pose.RX.ToString(CultureInfo.InvariantCulture);
                output += ",";
                output += allData[i].pose.RY.ToString(CultureInfo.InvariantCulture);
                output += ",";
                output += allData[i].pose.RZ.ToString(CultureInfo.InvariantCulture);
                output += ",";
                // Flag j ends up at bit j+1 and bit 0 is always 0: flags [true, false] give 29
                // zeros, then "01", then "0", which is 2. More than 31 flags make the string
                // longer than 32 digits, which Convert.ToUInt32 rejects.
                for (int j = 0; j < 32 - (allData[i].flags.Count + 1); ++j)
                {
                    flagsBinString += "0";
                }
                for (int j = allData[i].flags.Count - 1; j >= 0; --j)
                {
                    if (allData[i].flags[j]) flagsBinString += "1";
                    else flagsBinString += "0";
                }
                flagsBinString += "0";
                output += Convert.ToUInt32(flagsBinString, 2); //flags
                output += "\n";
                csv.Append(output);
                // The check runs after the row is appended, so the row after the gap is kept
                // before the marker. prevTime starts at 0, so a first timestamp above 0.5 already
                // stops the loop.
                if (timeStamp - prevTime > maxTimeSeparation)
                {
                    csv.Append("#INCOMPLETE, " + i.ToString() + "/" +  allData.Count.ToString() + "\n");
                    return false;
                }
                prevTime = timeStamp;
            }
            return true;
        }

        public static string WriteCSV(string filePath, StringBuilder csv)
        {
            string path = Path.Combine(filePath, CreateFileDateTime() + ".csv");


            // Overwrites any file with the same name.
            System.IO.File.WriteAllText(path, csv.ToString());

            return path; 
        }
    }
}
