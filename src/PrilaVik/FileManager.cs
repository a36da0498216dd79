/*
 * Creates the application's local folders, shared or per user, and manages the binary statistics
 * files kept in them. A statistics file holds an Int32 signature, a fixed-size summary block of
 * running values, and an Int32 offset of the newest record. Each savingStatFile call merges a
 * session into the summary and appends the session payload plus the offset of the record before
 * it, forming a backward chain. The reading methods parse this layout, and
 * deletingCurrentStatRecord uses recoveringLastStatData to roll the newest record back. An
 * initialize method must run first, because every path is built from the folder properties it
 * sets.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;
using Microsoft.Win32;


namespace PrilaVik
{
    class FileManager
    {
        private static string CurrentFolder = Environment.CurrentDirectory + "\\";
        private static string PersonalDocumentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// Set by createHomePath; each ends in a backslash so file names are appended directly, and
        /// each is null until an initialize method runs.
        /// </summary>
        public String PersonalStatisticsFolder { get; set; }
        public String PersonalPictureFolder { get; set; }
        public String PersonalDownloadFolder { get; set; }
        public String PersonalSecurityFolder { get; set; }

        public void initializeApplicationPath()
        {

            createHomePath(PersonalDocumentFolder + Define.ApplicationPath);

            return;

        }
        /// <summary>
        /// Like initializeApplicationPath but inside a subfolder named by the user ID, used
        /// verbatim, so each user's files are kept apart.
        /// </summary>
        public void initializeUserPath(String userID)
        {

            createHomePath(PersonalDocumentFolder + Define.ApplicationPath + userID + "\\");

            return;
        }
        /// <summary>
        /// Expects a path ending in a backslash. Directory.CreateDirectory also creates missing
        /// parent folders and does nothing for an existing folder, so repeated calls leave existing
        /// files in place.
        /// </summary>
        public void createHomePath(String personalPath)
        {
            PersonalStatisticsFolder = personalPath + Define.DeviceStorage;
            PersonalPictureFolder = personalPath + Define.PictureStorage;
            PersonalDownloadFolder = personalPath + Define.DownloadStorage;
            PersonalSecurityFolder = personalPath + Define.SecurityStorage;

            Directory.CreateDirectory(PersonalStatisticsFolder);
            Directory.CreateDirectory(PersonalPictureFolder);
            Directory.CreateDirectory(PersonalSecurityFolder);
            Directory.CreateDirectory(PersonalDownloadFolder);


            return;


        }
        /// <summary>
        /// A null name gives false; an empty name checks the folder path itself, and File.Exists is
        /// false for a directory.
        /// </summary>
        public bool isStatFileExist(String fileName)
        {
            if (fileName == null)
                return false;
            String filePath = PersonalStatisticsFolder + fileName;

            return File.Exists(filePath);
        }
        /// <summary>
        /// True only when the file exists, carries the signature, and its summary date, read as
        /// three Int32 after the leading double, is strictly later than the parsed date. An
        /// unparsable string, an empty file or out-of-range date parts give false. For example a
        /// stored date one day after the given one returns true, and the same day returns false.
        /// </summary>
        public bool isExistNewerStatFile(String fileName, String recordDateString)
        {
            if (!isStatFileExist(fileName))
                return false;

            String filePath = PersonalStatisticsFolder + fileName;
            Int32 year;
            Int32 mon;
            Int32 day;

            DateTime compareDate;
            if (!DateTime.TryParse(recordDateString, out compareDate))
            {
                return false;
            }

            using (FileStream readFile = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                if (readFile.Length <= 0) return false;

                BinaryReader readBuffer = new BinaryReader(readFile);


                if (ProjectSettings.kFileID != readBuffer.ReadInt32()) return false;

                readBuffer.ReadDouble();
                year = readBuffer.ReadInt32();
                mon = readBuffer.ReadInt32();
                day = readBuffer.ReadInt32();

                // Keeps clearly invalid year, month or day values away from the DateTime
                // constructor.
                if (year > 0 && year < 2100 && mon > 0 && mon < 13 && day > 0 && day < 32)
                {

                    DateTime cacheDate = new DateTime(year, mon, day);

                    if (cacheDate.CompareTo(compareDate) > 0)
                    {
                        return true;
                    }
                }

            }
            return false;
        }
        /// <summary>
        /// Reads used time, date, clicks, distance and keyboard key count from the summary block.
        /// The out value is created and dated now before any check, so on a false return callers
        /// still get a board carrying the current date.
        /// </summary>
        public bool loadingStatBulletinBoard(String fileName, out BulletinBoard bulletinBoard)
        {
            Int32 year;
            Int32 mon;
            Int32 day;


            bulletinBoard = new BulletinBoard();

            bulletinBoard.date = DateTime.Now;

            if (fileName == null || fileName.Length <= 0)
                return false;

            if (!isStatFileExist(fileName))
                return false;

            String filePath = PersonalStatisticsFolder + fileName;

            using (FileStream readFile = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                if (readFile.Length <= 0) return false;

                BinaryReader readBuffer = new BinaryReader(readFile);


                if (ProjectSettings.kFileID != readBuffer.ReadInt32()) return false;

                // The leading double is divided by 60, so a stored 5400 gives 90.
                bulletinBoard.usedMinutes = readBuffer.ReadDouble() / 60;
                year = readBuffer.ReadInt32();
                mon = readBuffer.ReadInt32();
                day = readBuffer.ReadInt32();

                if (year > 0 && year < 2100 && mon > 0 && mon < 13 && day > 0 && day < 32)
                {

                    bulletinBoard.date = new DateTime(year, mon, day);


                }

                // Skips the Int32 at block offset 20, so clicks come from offset 24; the next seek
                // skips three Int32 to reach the distance at offset 40.
                readBuffer.BaseStream.Seek(sizeof(Int32), System.IO.SeekOrigin.Current);

                bulletinBoard.clicks = readBuffer.ReadInt32();

                readBuffer.BaseStream.Seek(sizeof(Int32) * 3, System.IO.SeekOrigin.Current);

                bulletinBoard.distance = readBuffer.ReadInt32();

                // Past the mouse distance fields and the keyboard apm to the keyboard key count.
                readBuffer.BaseStream.Seek(sizeof(Int32) * 4, System.IO.SeekOrigin.Current);

                bulletinBoard.clicks_keyboard = readBuffer.ReadInt32();
            }

            return true;
        }
        /// <summary>
        /// Builds a fixed 40960-byte buffer: an Int32 count of used bytes including itself, the
        /// summary block, then the file tail from the newest record onward. When that tail is
        /// longer than one block, its first block-size bytes are skipped, so a tail of block size
        /// plus 40 bytes contributes only those 40 bytes, ending with the back offset. Every early
        /// return yields a buffer whose count is 0.
        /// </summary>
        public byte[] loadingStatFile(String fileName)
        {
            byte[] byBuffer = new byte[10 * 1024 * 4];

            Buffer.BlockCopy(BitConverter.GetBytes(0), 0, byBuffer, 0, 4);
            uint uWriteBufferIndex = 4;

            if (fileName == null || fileName.Length <= 0)
                return byBuffer;

            if (!isStatFileExist(fileName))
                return byBuffer;

            String filePath = PersonalStatisticsFolder + fileName;


            using (FileStream readFile = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                if (readFile.Length < ProjectSettings.kFileHeader)
                    return byBuffer;

                BinaryReader readBuffer = new BinaryReader(readFile);

                if (ProjectSettings.kFileID != readBuffer.ReadInt32())
                    return byBuffer;

                // The reader sits just past the signature, so this copies the summary to buffer
                // offset 4 and leaves the stream on the newest-record offset.
                readBuffer.BaseStream.Read(byBuffer, 4, ProjectSettings.kMaxStatBlockSize);
                uWriteBufferIndex += ProjectSettings.kMaxStatBlockSize;

                int startPos = readBuffer.ReadInt32();

                // An offset at or past the end of the file adds nothing, and the count then covers
                // only the prefix and the summary.
                if (readFile.Length > startPos)
                {
                    int sizeOfRead = (int)(readFile.Length - startPos);
                    long startPosition = startPos;

                    if (sizeOfRead > ProjectSettings.kMaxStatBlockSize)
                    {
                        startPosition += ProjectSettings.kMaxStatBlockSize;
                        sizeOfRead -= ProjectSettings.kMaxStatBlockSize;
                    }
                    readBuffer.BaseStream.Seek(startPosition, System.IO.SeekOrigin.Begin);
                    readBuffer.BaseStream.Read(byBuffer, (int)uWriteBufferIndex, sizeOfRead);
                    uWriteBufferIndex += (uint)sizeOfRead;
                }
            }


            Buffer.BlockCopy(BitConverter.GetBytes(uWriteBufferIndex), 0, byBuffer, 0, 4);

            return byBuffer;
        }
      
        /// <summary>
        /// byBuffer holds an Int32 payload length followed by the payload, whose first
        /// kMaxStatBlockSize bytes form a stat block laid out like the summary. A missing or
        /// mis-signed file is restarted from that block with today's date; otherwise the block is
        /// merged into the existing summary. Returns false only for a null or empty name, a null
        /// buffer or a non-positive length.
        /// </summary>
        public bool savingStatFile(String fileName, ref byte[] byBuffer)
        {
            int bufferTotalCount;
            int StartPos = 0;
            byte[] byStatBuffer = null;
            bool bIsCreateNewRecord = false;


            if (fileName == null || fileName.Length <= 0 || byBuffer == null)
                return false;

            bufferTotalCount = BitConverter.ToInt32(byBuffer, 0);
            if (bufferTotalCount <= 0)
                return false;

            String filePath = PersonalStatisticsFolder + fileName;

            using (FileStream writeFile = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                if (writeFile.Length > 0)
                {
                    BinaryReader readBuffer = new BinaryReader(writeFile);

                    // A wrong signature truncates the file and starts over, discarding everything
                    // in it.
                    if (ProjectSettings.kFileID != readBuffer.ReadInt32())
                    {
                        writeFile.SetLength(0);
                        bIsCreateNewRecord = true;
                        byStatBuffer = creatingNewStatDataHeader(ref byBuffer);
                    }
                    else
                    {
                        // accumulatingStatData reads every summary field, so the reader then sits
                        // on the newest-record offset, which becomes the back offset written after
                        // the new record.
                        byStatBuffer = accumulatingStatData(ref readBuffer, ref byBuffer);
                        StartPos = readBuffer.ReadInt32();
                        if (StartPos == 0)
                            StartPos = ProjectSettings.kFileHeader;
                    }
                }
                else
                {
                    // StartPos stays 0, which marks the first record as having no predecessor.
                    bIsCreateNewRecord = true;
                    byStatBuffer = creatingNewStatDataHeader(ref byBuffer);
                }

                BinaryWriter writeBuffer = new BinaryWriter(writeFile);

                if (bIsCreateNewRecord == true)
                {
                    writeBuffer.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                    byte[] byHeaderSignature = BitConverter.GetBytes(ProjectSettings.kFileID);
                    writeBuffer.BaseStream.Write(byHeaderSignature, 0, 4);
                }
                else
                {
                    writeBuffer.BaseStream.Seek(4, System.IO.SeekOrigin.Begin);
                }

                // The reader and writer share the stream, so the summary and the offset after it
                // are overwritten in place from offset 4.
                writeBuffer.BaseStream.Write(byStatBuffer, 0, ProjectSettings.kMaxStatBlockSize);

                // The header offset is set to where the new record will start: kFileHeader for a
                // fresh file, otherwise the current length, since the record is appended at the
                // end.
                if (writeFile.Length < ProjectSettings.kFileHeader)
                    writeBuffer.Write(ProjectSettings.kFileHeader);
                else
                    writeBuffer.Write((int)writeFile.Length);

                writeBuffer.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                // Appends the payload and then the previous newest-record offset;
                // deletingCurrentStatRecord and recoveringLastStatData read this trailing Int32
                // from the last four bytes.
                writeBuffer.BaseStream.Write(byBuffer, 4, bufferTotalCount);
                writeBuffer.Write(StartPos);
            }

            return true;
        }
        /// <summary>
        /// A file that is too short or mis-signed is emptied, and so is a file whose newest record
        /// has a zero back offset, meaning it holds one record.
        /// </summary>
        public void deletingCurrentStatRecord(String fileName)
        {
            if (fileName == null || fileName.Length <= 0)
                return;

            if (!isStatFileExist(fileName))
                return;

            String filePath = PersonalStatisticsFolder + fileName;

            using (FileStream writeFile = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                if (writeFile.Length < ProjectSettings.kFileHeader) { writeFile.SetLength(0); return; }

                BinaryReader readBuffer = new BinaryReader(writeFile);

                if (ProjectSettings.kFileID != readBuffer.ReadInt32()) { writeFile.SetLength(0); return; }


                // Computed before any write, because it needs the current summary and the last two
                // records.
                byte[] byStatBuffer = recoveringLastStatData(ref readBuffer);

                readBuffer.BaseStream.Seek(164, System.IO.SeekOrigin.Begin);
               
                // Offset of the newest record; the file is later cut back to it.
                Int32 iReadStartPosition = readBuffer.ReadInt32();


                readBuffer.BaseStream.Seek(-4, System.IO.SeekOrigin.End);
                // Back offset stored after the newest record: where the record before it starts.
                Int32 iPreviousRecordPos = readBuffer.ReadInt32();

                BinaryWriter writeBuffer = new BinaryWriter(writeFile);

                if (iPreviousRecordPos == 0)
                {
                    writeFile.SetLength(0);
                    return;
                }

                writeBuffer.BaseStream.Seek(4, System.IO.SeekOrigin.Begin);

                writeBuffer.BaseStream.Write(byStatBuffer, 0, ProjectSettings.kMaxStatBlockSize);
  
                writeBuffer.Write(iPreviousRecordPos);

                // Cutting at the newest record's start drops it and leaves the previous record's
                // back offset as the last four bytes again, so the next deletion follows the chain
                // one step further.
                writeFile.SetLength(iReadStartPosition);

                if (writeFile.Length <= ProjectSettings.kFileHeader) writeFile.SetLength(0);
            }

            return;
        }

        /// <summary>
        /// Copies the stat block from byInBuffer offset 4 and stamps today's year, month and day at
        /// block offsets 8, 12 and 16.
        /// </summary>
        public byte[] creatingNewStatDataHeader(ref byte[] byInBuffer)
        {
            byte[] statBuffer = new byte[ProjectSettings.kMaxStatBlockSize];

            uint readBufferIndex = 4;

            Buffer.BlockCopy(byInBuffer, (int)readBufferIndex, statBuffer, 0, ProjectSettings.kMaxStatBlockSize);

            DateTime today = DateTime.Now;
            Buffer.BlockCopy(BitConverter.GetBytes(today.Year), 0, statBuffer, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(today.Month), 0, statBuffer, 12, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(today.Day), 0, statBuffer, 16, 4);
            return statBuffer;
        }
        /// <summary>
        /// Merges the stored summary with a session block field by field in file order; the reader
        /// must sit just past the signature and ends just past the summary. Fields are added (the
        /// leading double and the Int32 at offsets 20, 24, 36, 40, 56, 60, 72, 76), taken from the
        /// session (28, 44, 48, 52, 64 and the ten 8-byte entries from 80), kept as the larger (32,
        /// 68), or set to today (8 to 20). For example a stored 120 and a session 30 at offset 24
        /// give 150.
        /// </summary>
        public byte[] accumulatingStatData(ref BinaryReader readBuffer, ref byte[] byInBuffer)
        {
            byte[] statBuffer = new byte[ProjectSettings.kMaxStatBlockSize];

            uint writeStatBufferIndex = 0;
            uint readBufferIndex = 4;

            Buffer.BlockCopy(BitConverter.GetBytes(readBuffer.ReadDouble() + BitConverter.ToDouble(byInBuffer, (int)readBufferIndex)), 0, statBuffer, (int)writeStatBufferIndex, 8);
            writeStatBufferIndex += 8;

            DateTime today = DateTime.Now;

            // Replaced stored values are still read so the reader stays aligned with the layout.
            readBuffer.ReadInt32();
            byte[] byBuffer = BitConverter.GetBytes(today.Year);
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            readBuffer.ReadInt32();
            byBuffer = BitConverter.GetBytes(today.Month);
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            readBuffer.ReadInt32();
            byBuffer = BitConverter.GetBytes(today.Day);
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            // The input index is the block offset plus 4, skipping byInBuffer's length prefix.
            byBuffer = BitConverter.GetBytes(readBuffer.ReadInt32() + BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex)));
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            byBuffer = BitConverter.GetBytes(readBuffer.ReadInt32() + BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex)));
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            readBuffer.ReadInt32();
            Buffer.BlockCopy(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex), statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            Int32 maximum = readBuffer.ReadInt32();
            Int32 current = BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex));

            if (current > maximum)
                byBuffer = BitConverter.GetBytes(current);
            else
                byBuffer = BitConverter.GetBytes(maximum);
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;


            byBuffer = BitConverter.GetBytes(readBuffer.ReadInt32() + BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex)));
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;


            byBuffer = BitConverter.GetBytes(readBuffer.ReadInt32() + BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex)));
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            readBuffer.ReadInt32();
            Buffer.BlockCopy(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex), statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            readBuffer.ReadInt32();
            Buffer.BlockCopy(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex), statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            readBuffer.ReadInt32();
            Buffer.BlockCopy(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex), statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;


            byBuffer = BitConverter.GetBytes(readBuffer.ReadInt32() + BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex)));
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            byBuffer = BitConverter.GetBytes(readBuffer.ReadInt32() + BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex)));
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;


            readBuffer.ReadInt32();
            Buffer.BlockCopy(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex), statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            Int32 maximum2 = readBuffer.ReadInt32();
            Int32 current2 = BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex));
            if (current2 > maximum2)
                byBuffer = BitConverter.GetBytes(current2);
            else
                byBuffer = BitConverter.GetBytes(maximum2);
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;


            byBuffer = BitConverter.GetBytes(readBuffer.ReadInt32() + BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex)));
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;


            byBuffer = BitConverter.GetBytes(readBuffer.ReadInt32() + BitConverter.ToInt32(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex)));
            Buffer.BlockCopy(byBuffer, 0, statBuffer, (int)writeStatBufferIndex, 4);
            writeStatBufferIndex += 4;

            // Ten pairs of Int32, each copied as one 8-byte entry from the session, filling
            // offsets 80 to 160.
            for (int i = 0; i < 10; i++)
            {
                readBuffer.ReadInt32(); readBuffer.ReadInt32();
                Buffer.BlockCopy(byInBuffer, (int)(writeStatBufferIndex + readBufferIndex), statBuffer, (int)writeStatBufferIndex, 8);

                writeStatBufferIndex += 8;
            }
            return statBuffer;
        }
        /// <summary>
        /// Rebuilds the summary as it was before the newest record. It reads the summary, the
        /// newest record's block at the header offset and, through the back offset in the last four
        /// bytes, the older record's block; previousStatData holds the newest record and
        /// currentRecordDate the older one. A back offset of zero or less returns an all-zero
        /// block.
        /// </summary>
        public byte[] recoveringLastStatData(ref BinaryReader readBuffer)
        {
            byte[] byStatBuffer = new byte[ProjectSettings.kMaxStatBlockSize];
            byte[] currentStatData = new byte[ProjectSettings.kMaxStatBlockSize];
            byte[] previousStatData = new byte[ProjectSettings.kMaxStatBlockSize];

            byte[] currentRecordDate = new byte[ProjectSettings.kMaxStatBlockSize];
            uint index = 0;
            readBuffer.BaseStream.Seek(4, System.IO.SeekOrigin.Begin);


            readBuffer.Read(currentStatData, 0, ProjectSettings.kMaxStatBlockSize);

            Int32 startPos = readBuffer.ReadInt32();

            readBuffer.BaseStream.Seek(startPos, System.IO.SeekOrigin.Begin);
            readBuffer.Read(previousStatData, 0, ProjectSettings.kMaxStatBlockSize);

            readBuffer.BaseStream.Seek(-4, System.IO.SeekOrigin.End);
            Int32 previousRecordPosition = readBuffer.ReadInt32();

            if (previousRecordPosition <= 0)
            {
                for (int i = 0; i < ProjectSettings.kMaxStatBlockSize; i++)
                    byStatBuffer[i] = 0;
                return byStatBuffer;
            }
            readBuffer.BaseStream.Seek(previousRecordPosition, System.IO.SeekOrigin.Begin);
            readBuffer.Read(currentRecordDate, 0, ProjectSettings.kMaxStatBlockSize);

            // Totals are undone by subtraction, so a summary of 150 after a session of 30 gives
            // 120.
            Buffer.BlockCopy(BitConverter.GetBytes(BitConverter.ToDouble(currentStatData, (int)index) - BitConverter.ToDouble(previousStatData, (int)index)), 0, byStatBuffer, (int)index, 8);
            index += 8;

            // The date bytes at offsets 8 to 20 come from the newest record.
            Buffer.BlockCopy(previousStatData, (int)index, byStatBuffer, (int)index, 12);
            index += 12;

            Buffer.BlockCopy(BitConverter.GetBytes(BitConverter.ToInt32(currentStatData, (int)index) - BitConverter.ToInt32(previousStatData, (int)index)), 0, byStatBuffer, (int)index, 4);
            index += 4;

            Buffer.BlockCopy(BitConverter.GetBytes(BitConverter.ToInt32(currentStatData, (int)index) - BitConverter.ToInt32(previousStatData, (int)index)), 0, byStatBuffer, (int)index, 4);
            index += 4;

            // Offsets 28 to 36, 44 to 56 and 64 to the end come from the older record, because a
            // latest or maximum value cannot be recovered by subtraction.
            Buffer.BlockCopy(currentRecordDate, (int)index, byStatBuffer, (int)index, 8);
            index += 8;

            Buffer.BlockCopy(BitConverter.GetBytes(BitConverter.ToInt32(currentStatData, (int)index) - BitConverter.ToInt32(previousStatData, (int)index)), 0, byStatBuffer, (int)index, 4);
            index += 4;

            Buffer.BlockCopy(BitConverter.GetBytes(BitConverter.ToInt32(currentStatData, (int)index) - BitConverter.ToInt32(previousStatData, (int)index)), 0, byStatBuffer, (int)index, 4);
            index += 4;

            Buffer.BlockCopy(currentRecordDate, (int)index, byStatBuffer, (int)index, 12);
            index += 12;

            Buffer.BlockCopy(BitConverter.GetBytes(BitConverter.ToInt32(currentStatData, (int)index) - BitConverter.ToInt32(previousStatData, (int)index)), 0, byStatBuffer, (int)index, 4);
            index += 4;

            Buffer.BlockCopy(BitConverter.GetBytes(BitConverter.ToInt32(currentStatData, (int)index) - BitConverter.ToInt32(previousStatData, (int)index)), 0, byStatBuffer, (int)index, 4);
            index += 4;

            Buffer.BlockCopy(currentRecordDate, (int)index, byStatBuffer, (int)index, (int)(ProjectSettings.kMaxStatBlockSize - index));

            return byStatBuffer;
        }
  
        /// <summary>
        /// Copies the chosen .sat file into the statistics folder under its own name, overwriting a
        /// same-named file. FileName is cleared first so a cancelled dialog leaves it empty and
        /// nothing is copied; copy errors are swallowed.
        /// </summary>
        public void browsingFile()
        {
            OpenFolder.FileName = "";
            OpenFolder.InitialDirectory = PersonalStatisticsFolder;
            OpenFolder.Filter = Define.StatFileNameFilter;


            OpenFolder.ShowDialog();

            if (OpenFolder.FileName != string.Empty)
            {
                try
                {
                    System.IO.File.Copy(OpenFolder.FileName, PersonalStatisticsFolder + OpenFolder.SafeFileName, true);
                }
                catch (SystemException) { }

            }
        }


        /// <summary>
        /// One dialog reused across calls; its starting folder and filter are set again each time.
        /// </summary>
        private OpenFileDialog OpenFolder = new OpenFileDialog();
    }
}
