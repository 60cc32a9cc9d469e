using System;
using System.IO;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// Summary description for File_DS.
    /// </summary>
	[Serializable()]
	public abstract class File_DS : RepaymentsDataSource
    {
        /// <summary>
        /// One stream serves both directions; the two flags record which direction it was attached
        /// for, and at most one of them is true.
        /// </summary>
        private string _FileName = null;
        private FileInfo _FileInfo = null;
        protected Stream _IOStream = null;
        private bool _OpenRead;
        private bool _OpenWrite;
        public File_DS()
        {
            _FileName = "";
            ResetOpenFlags();
            _IOStream = null;
            _FileInfo = null;
        }

        //------------------------------------------------------------------------------
        private bool OpenRead
        {
            // Setting one direction always sets the other to its opposite, so OpenRead = false
            // marks the object as open for writing.
            set
            {
                _OpenRead = value;
                _OpenWrite = !value;
            }
            get
            {
                return _OpenRead;
            }
        }
        private bool OpenWrite
        {
            set
            {
                _OpenRead = !value;
                _OpenWrite = value;
            }
            get
            {
                return _OpenWrite;
            }
        }
        public string Filename
        {
            // A null or empty name throws; a valid name builds the FileInfo that the open methods
            // require.
            set
            {
                _FileName = value;
                if((_FileName != null) && (_FileName.Length > 0))
                    InitializeFileSystem();
                else
                    throw new Exception("You must specify a valid FileName.");
            }
            get
            {
                return _FileName;
            }
        }
        public Stream ReadStream
        {
            // Returns null unless the stream was attached for reading, so a stream is never
            // exposed through both getters.
            get
            {
                Stream rt = null;
                if(OpenRead)
                    rt = _IOStream;
                return rt;
            }
            set
            {
                // Flags are cleared first, so assigning null leaves the object marked as open for
                // neither direction.
                ResetOpenFlags();
                _IOStream = value;
                if(_IOStream != null)
                    OpenRead = true;
            }
        }
        public Stream WriteStream
        {
            get
            {
                Stream rt = null;
                if(OpenWrite)
                    rt = _IOStream;
                return rt;
            }
            set
            {
                ResetOpenFlags();
                _IOStream = value;
                if(_IOStream != null)
                    OpenWrite = true;
            }
        }

        protected void InitializeFileSystem()
        {
            if((_FileName != null) && (_FileName.Length > 0))
                _FileInfo = new FileInfo(_FileName);
            else
                throw new Exception("You must specify a valid FileName.");
        }

        protected void ResetOpenFlags()
        {
            _OpenRead = false;
            _OpenWrite = false;
        }

        /// <summary>
        /// This method Will attempt to open a file for open, and set up a Stream Reader to Work with.
        /// </summary>
        protected void OpenReadStream()
        {
            //attempt to open a stream to the file system, and set up a stream reader connection to the file.
            if((_FileInfo != null) && (_FileInfo.Exists))
                ReadStream = _FileInfo.OpenRead();
            else
            {
                if(_FileInfo != null)
                    throw new Exception("File does not Exist.");
                else
                    throw new Exception("You must specify a valid FileName.");                
            }
        }
        /// <summary>
        /// This method Will attempt to open a file for write, and set up a Stream Writer to Work with.
        /// </summary>
        protected void OpenWriteStream()
        {
            // An existing file is truncated to zero length before writing; a missing file is
            // created by OpenWrite.
            if((_FileInfo != null) && (_FileInfo.Exists))
                WriteStream = _FileInfo.Open(FileMode.Truncate , FileAccess.Write);
            else
            {
                if(_FileInfo != null)
                    WriteStream = _FileInfo.OpenWrite();
                else
                    throw new Exception("You must specify a valid FileName.");
            }
        }

        /// <summary>
        /// With no stream attached, the direction is set to read before opening, because
        /// PerformOpenAction chooses the stream kind from the flags.
        /// </summary>
        protected override void PerformReadAction()
        {
            // Lets try to open a file...
            if(WriteStream == null && ReadStream == null)
            {
                OpenRead = true;
                PerformOpenAction();
            }
            //attempt to read the file through the open stream.
            if(OpenRead)
                ReadFile();
            else
                throw new Exception("No file Open for Reading.");
        }
        protected abstract void ReadFile();

        protected override void PerformWriteAction()
        {
            // Lets try to open a file...
            if(WriteStream == null && ReadStream == null)
            {
                OpenWrite = true;
                PerformOpenAction();
            }
            //attempt to write a stream to the file system, and set up a stream writer connection to the file.
            if(OpenWrite)
                WriteFile();
            else
                throw new Exception("No file Open for Writing.");
        }
        protected abstract void WriteFile();
        /// <summary>
        /// Besides closing the stream, this forgets the file name and FileInfo, so Filename must be
        /// set again before another open.
        /// </summary>
        protected override bool PerformCloseAction()
        {
            bool rt = false;

            // attempt to close our Stream reader and free up system resources.
            if(_IOStream != null)
            {
                _IOStream.Close();
                _IOStream = null;
            }

            ResetOpenFlags();
            if(_FileInfo != null)
                _FileInfo = null;
            _FileName = "";

            rt = true;

            return rt;
        }

        protected override bool PerformOpenAction()
        {
            bool rt = false;
                
            // Keeps the requested direction across Close, which clears the flags.
            bool o_r;

            // This just resets the streams... Should not have to do this.
            if(WriteStream != null || ReadStream != null)
            {
                o_r = OpenRead;
                string fn = _FileName;
                Close();
                OpenRead = o_r;
                Filename = fn;
            }

            // we open a stream for read or write purposes.

            if(OpenRead)
                OpenReadStream();
            else if(OpenWrite)
                OpenWriteStream();
            else
                throw new Exception("You must specify either OpenRead or OpenWrite to use this instance.");
            // rt is never set, so the result is always false; failures surface only as exceptions.
            return rt;

        }
    }
}
