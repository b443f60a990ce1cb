namespace PictureContainer
{
    using PictureContainer.Units;

    /// <summary>
    /// Pairs a picture with a Complete flag, in sequential layout packed to 8 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct TInternetContent
    {
        public bool Complete;
        public THTMLPicture HTMLPicture;

        /// <summary>
        /// Runs the PictureContainer unit class's static constructor before this type is first
        /// used.
        /// </summary>
        static TInternetContent()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::PictureContainer.Units.PictureContainer).TypeHandle);
        }
    }

    [Borland.Delphi.TUnitNameAttribute("PictureContainer")]
    public partial class THTMLPicture : Borland.Vcl.TGraphic, System.IDisposable
    {
        /// <summary>
        /// Raw bytes of the picture as loaded, owned by this object and freed in Dispose; the byte
        /// scanners below move Position and set it back to 0 afterwards.
        /// </summary>
        internal Borland.Vcl.TMemoryStream FDatastream;
        /// <summary>
        /// True until data is loaded; Draw does nothing while it is set, and a failing LoadFromFile
        /// sets it again.
        /// </summary>
        internal bool FIsEmpty;
        internal bool FStretched;
        /// <summary>
        /// OLE picture built from FDatastream, or from one GIF frame; null when nothing is loaded
        /// or the bytes did not decode. Sizes read from it are in HIMETRIC units, hundredths of a
        /// millimetre.
        /// </summary>
        internal IPicture gpPicture;
        /// <summary>
        /// Pixels per inch used to turn HIMETRIC into pixels; 96 from the constructor and not
        /// changed anywhere in this class.
        /// </summary>
        internal int FLogPixX;
        internal int FLogPixY;
        /// <summary>
        /// URL the download thread fetches; LoadFromURL writes it before the thread starts.
        /// </summary>
        internal string FURL;
        /// <summary>
        /// Key that FindPicture matches on; the URL loaders set it to the full URL, prefix
        /// included.
        /// </summary>
        internal string FID;
        internal bool FIsDB;
        internal bool FAsynch;
        /// <summary>
        /// Set by LoadFromURL before a download starts and cleared by the thread when it ends, so
        /// one picture runs at most one download at a time.
        /// </summary>
        internal bool FThreadBusy;
        /// <summary>
        /// Current frame, counted from 1; GIFFrame selects the image whose count equals it.
        /// </summary>
        internal int FFrame;
        /// <summary>
        /// Cached frame count; -1 means not yet counted, and each load resets it so GetFrameCount
        /// scans again.
        /// </summary>
        internal int FFrameCount;
        internal Borland.Vcl.TNotifyEvent FOnFrameChange;
        /// <summary>
        /// Position and size of the current frame within the logical screen, taken from its image
        /// descriptor by GIFFrame.
        /// </summary>
        internal ushort FFrameXPos;
        internal ushort FFrameYPos;
        internal ushort FFrameXSize;
        internal ushort FFrameYSize;
        internal bool FFrameTransp;
        internal ushort FFrameDisposal;
        /// <summary>
        /// Logical screen size from the GIF header, filled only by GIFFrame; 0 until a multi-frame
        /// GIF has been decoded.
        /// </summary>
        internal ushort FAnimMaxX;
        internal ushort FAnimMaxY;
        /// <summary>
        /// Tick at which Step next advances the frame, and the number of ticks so far; both start
        /// at -1.
        /// </summary>
        internal int FNextCount;
        internal int FTimerCount;
        internal TDownloadProgressEvent FOnDownLoadProgress;
        internal TDownloadCancelEvent FOnDownLoadCancel;
        internal TDownloadCompleteEvent FOnDownLoadComplete;
        internal TDownloadErrorEvent FOnDownLoadError;
        /// <summary>
        /// Guards Dispose so the stream is freed only once.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Builds gpPicture from the bytes in FDatastream through OleLoadPicture; data that is no
        /// picture leaves gpPicture null.
        /// </summary>
        internal void LoadPicture()
        {
            object picture;
            System.Guid iid = typeof(IPicture).GUID;
            Borland.Vcl.TMemoryStream data = FDatastream;
            gpPicture = null;
            // A multi-frame GIF is decoded from a stream holding only frame FFrame; a one-frame
            // GIF or any other format goes in whole.
            if (this.IsGIFFile() && (this.GetFrameCount() > 1))
            {
                data = this.GIFFrame(FFrame);
            }
            // OleLoadPicture reads from the current position, so the chosen stream is rewound
            // first.
            data.Position = 0;
            // A zero result is success; on any other code gpPicture stays null from the reset
            // above.
            if (Borland.Vcl.Units.ActiveX.OleLoadPicture(new Borland.Vcl.TStreamAdapter(data), (int)data.Size, false, ref iid, out picture) == 0)
            {
                gpPicture = picture as IPicture;
            }
            // Leaves the whole-file stream at its start for later readers and for saving.
            FDatastream.Position = 0;
        }

        /// <summary>
        /// Cuts frame number Frame out of the GIF: the header, screen descriptor and global colour
        /// table, the frame's graphic control extension and image, and the trailer. Sets the
        /// frame's position and size from its image descriptor and FAnimMaxX/Y from the screen.
        /// </summary>
        internal Borland.Vcl.TMemoryStream GIFFrame(int Frame)
        {
            // Works on the stream's backing array directly; Position plays no part here.
            byte[] d = FDatastream.Memory;
            Borland.Vcl.TMemoryStream Result = new Borland.Vcl.TMemoryStream();
            // Thirteen bytes are the signature, version and logical screen descriptor. Bit 7 of
            // the packed byte at offset 10 says a global colour table follows, of 3 * 2^(n+1)
            // bytes for n in its low three bits. Example: n = 7 gives 3 * 256 = 768, so p becomes
            // 781.
            int p = 13;
            if ((d[10] & 0x80) != 0)
            {
                p = p + 3 * (1 << ((d[10] & 7) + 1));
            }
            // Screen width and height are little-endian 16-bit values at offsets 6 to 9.
            FAnimMaxX = (ushort)(d[6] | d[7] << 8);
            FAnimMaxY = (ushort)(d[8] | d[9] << 8);
            // Everything before the first block becomes the header of the new file.
            Result.Write(d, p);
            // Offset of the latest graphic control extension not yet claimed by an image, or -1.
            int gce = -1;
            int cnt = 0;
            // Walks block by block until the trailer byte 0x3B or the end of the array.
            while ((p < d.Length) && (d[p] != 0x3B))
            {
                int start = p;
                if (d[p] == 0x21)
                {
                    // Extension: label, then data sub-blocks up to a zero length.
                    p = p + 2;
                    while ((p < d.Length) && (d[p] != 0))
                    {
                        // A sub-block is a length byte followed by that many bytes, so p jumps
                        // length + 1; a zero length ends the chain.
                        p = p + d[p] + 1;
                    }
                    ++p;
                    // Label 0xF9 marks a graphic control extension, remembered for the image that
                    // follows it.
                    if (d[start + 1] == 0xF9)
                    {
                        gce = start;
                    }
                }
                else if (d[p] == 0x2C)
                {
                    // Image descriptor, local colour table, LZW code size, data sub-blocks.
                    int packed = d[p + 9];
                    // The descriptor is the 0x2C byte plus nine bytes of position, size and packed
                    // flags; a local colour table follows when bit 7 of that packed byte is set,
                    // sized like the global one.
                    p = p + 10;
                    if ((packed & 0x80) != 0)
                    {
                        p = p + 3 * (1 << ((packed & 7) + 1));
                    }
                    ++p;
                    while ((p < d.Length) && (d[p] != 0))
                    {
                        p = p + d[p] + 1;
                    }
                    ++p;
                    // Images are counted from 1, so Frame 1 is the first image; Frame 0 or a Frame
                    // above the number of images matches nothing, and the result then holds only
                    // header and trailer.
                    ++cnt;
                    if (cnt == Frame)
                    {
                        // Position and size are little-endian 16-bit values at offsets 1 to 8 of
                        // the descriptor.
                        FFrameXPos = (ushort)(d[start + 1] | d[start + 2] << 8);
                        FFrameYPos = (ushort)(d[start + 3] | d[start + 4] << 8);
                        FFrameXSize = (ushort)(d[start + 5] | d[start + 6] << 8);
                        FFrameYSize = (ushort)(d[start + 7] | d[start + 8] << 8);
                        if (gce >= 0)
                        {
                            // Eight bytes make up the whole graphic control extension: introducer,
                            // label, block size 4, packed byte, two-byte delay, transparent index
                            // and terminator.
                            byte[] ext = new byte[8];
                            System.Array.Copy(d, gce, ext, 0, 8);
                            Result.Write(ext, 8);
                        }
                        // The copy runs from the 0x2C byte through the terminator of the image
                        // data, any local colour table included.
                        byte[] image = new byte[p - start];
                        System.Array.Copy(d, start, image, 0, image.Length);
                        Result.Write(image, image.Length);
                        break;
                    }
                    // An extension seen before a skipped image belonged to that image, so it is
                    // dropped.
                    gce = -1;
                }
                else
                {
                    // Any other byte is not a block this walk knows, so the walk stops there.
                    break;
                }
            }
            // The trailer byte is appended whether or not a frame was found.
            Result.Write(new byte[] { 0x3B }, 1);
            return Result;
        }

        /// <summary>
        /// Counts frames as graphic control extensions directly followed by an image descriptor and
        /// caches the result in FFrameCount. For data that is not a GIF it returns -1 without
        /// caching.
        /// </summary>
        internal int GetFrameCount()
        {
            int Result = -1;
            int cnt;
            int i;
            byte Marker = default;
            byte Id = default;
            byte Len = default;
            if ((FFrameCount != -1))
            {
                Result = FFrameCount;
            }
            else
                if (IsGIFFile())
            {
                cnt = 0;
                // Tests every byte offset, not only block starts. At offset k the pattern is 0x21,
                // 0xF9, 4, then five skipped bytes and 0x2C at k + 8; the i + 8 < Size check keeps
                // those reads inside the stream.
                for (i = 1; i <= (int)FDatastream.Size; ++i)
                {
                    FDatastream.Position = (i - 1);
                    FDatastream.Read(ref Marker, 1);
                    if (((Marker == 33) && ((i + 8) < FDatastream.Size)))
                    {
                        FDatastream.Read(ref Id, 1);
                        FDatastream.Read(ref Len, 1);
                        FDatastream.Position = (FDatastream.Position + 5);
                        FDatastream.Read(ref Marker, 1);
                        if (((Id == 249) && ((Len == 4) && (Marker == 44))))
                        {
                            ++cnt;
                        }
                    }
                }

                FFrameCount = cnt;
                Result = cnt;
                // Rewinds only after a scan; the cached branch leaves Position alone.
                FDatastream.Position = 0;
            }

            return Result;
        }

        /// <summary>
        /// Checks the first three bytes for the ASCII signature GIF and puts Position back to 0;
        /// streams of four bytes or fewer never count as GIF.
        /// </summary>
        internal bool IsGIFFile()
        {
            bool Result;
            byte[] buffer = new byte[3];
            Result = false;
            if ((FDatastream.Size > 4))
            {
                FDatastream.Position = 0;
                FDatastream.Read(buffer, 3);
                Result = (buffer[0] == 'G') && (buffer[1] == 'I') && (buffer[2] == 'F');
                FDatastream.Position = 0;
            }

            return Result;
        }

        /// <summary>
        /// Returns the delay of 1-based frame i in hundredths of a second, as stored in its graphic
        /// control extension, or -1 for a non-GIF or an i with no match. For the matching frame it
        /// also sets FFrameTransp and FFrameDisposal from the packed byte. It scans the whole
        /// stream on every call, unlike the cached GetFrameCount.
        /// </summary>
        internal int GetFrameTime(int i)
        {
            int Result = default;
            int cnt;
            int j;
            byte Marker = default;
            byte Id = default;
            byte Len = default;
            ushort wResult = default;
            byte separator = default;
            Result = -1;
            if (IsGIFFile())
            {
                cnt = 0;
                for (j = 1; j <= (int)FDatastream.Size; ++j)
                {
                    FDatastream.Position = (j - 1);
                    FDatastream.Read(ref Marker, 1);
                    if (((Marker == 33) && ((j + 8) < FDatastream.Size)))
                    {
                        FDatastream.Read(ref Id, 1);
                        FDatastream.Read(ref Len, 1);
                        // Unlike GetFrameCount, the packed byte and the delay are read here rather
                        // than skipped. The byte checked for 0x2C therefore lands in separator, not
                        // Marker.
                        FDatastream.Read(ref Marker, 1);
                        FDatastream.Read(ref wResult, 2);
                        FDatastream.Position = (FDatastream.Position + 2);
                        FDatastream.Read(ref separator, 1);
                        if (((Id == 249) && ((Len == 4) && (separator == 44))))
                        {
                            ++cnt;
                            // The scan goes on after a match, so each call reads the whole stream
                            // whatever i is.
                            if ((cnt == i))
                            {
                                Result = wResult;
                                FFrameTransp = ((Marker & 1) == 1);
                                FFrameDisposal = (ushort)(((Marker >> 3) & 7));
                            }
                        }
                    }
                }
            }

            FDatastream.Position = 0;
            return Result;
        }

        protected internal override bool GetEmpty()
        {
            return FIsEmpty;
        }

        /// <summary>
        /// Pixel height from the picture's HIMETRIC height at FLogPixY, 2540 HIMETRIC units to the
        /// inch. Example: 5292 at 96 gives MulDiv(5292, 96, 2540) = 200. Without a picture the
        /// height is 0.
        /// </summary>
        protected internal override int GetHeight()
        {
            int Result;
            int temp;
            if ((gpPicture == null))
            {
                Result = 0;
            }
            else
            {
                gpPicture.get_Height(out temp);
                Result = Borland.Vcl.Units.Windows.MulDiv(temp, FLogPixY, 2540);
            }

            return Result;
        }

        /// <summary>
        /// Same conversion across, using FLogPixX.
        /// </summary>
        protected internal override int GetWidth()
        {
            int Result;
            int temp;
            if ((gpPicture == null))
            {
                Result = 0;
            }
            else
            {
                gpPicture.get_Width(out temp);
                Result = Borland.Vcl.Units.Windows.MulDiv(temp, FLogPixX, 2540);
            }

            return Result;
        }

        /// <summary>
        /// Size follows the loaded picture only; both setters ignore their value.
        /// </summary>
        protected internal override void SetHeight(int Value)
        {
        }

        protected internal override void SetWidth(int Value)
        {
        }

        /// <summary>
        /// Loads the bytes of a stored graphic like LoadFromStream, but raises no OnChange.
        /// </summary>
        protected internal override void ReadData(Borland.Vcl.TStream Stream)
        {
            if ((Stream != null))
            {
                FDatastream.LoadFromStream(Stream);
                FIsEmpty = false;
                FFrameCount = -1;
                this.LoadPicture();
            }
        }

        /// <summary>
        /// Writes the raw bytes unchanged, so the stored form is the original file.
        /// </summary>
        protected internal override void WriteData(Borland.Vcl.TStream Stream)
        {
            if ((Stream != null))
            {
                FDatastream.SaveToStream(Stream);
            }
        }

        /// <summary>
        /// Draws nothing while the picture is empty or did not decode.
        /// </summary>
        protected internal override void Draw(Borland.Vcl.TCanvas ACanvas, [System.Runtime.InteropServices.In()] Borland.Vcl.TRect Rect)
        {
            if ((!this.Empty && (gpPicture != null)))
            {
                int w;
                int h;
                int wi;
                int hi;
                w = 0;
                h = 0;
                gpPicture.get_Width(out w);
                gpPicture.get_Height(out h);
                // Stretched drawing fills Rect; the destination starts at Rect.Bottom with a
                // negative height, which flips the image vertically against source coordinates 0,
                // 0, w, h.
                if (FStretched)
                {
                    gpPicture.Render(ACanvas.Handle, Rect.Left, Rect.Bottom, (Rect.Right - Rect.Left), -(Rect.Bottom - Rect.Top), 0, 0, w, h, Rect);
                }
                else
                {
                    // The two GetDeviceCaps values serve as pixels per inch in the same MulDiv
                    // conversion as GetWidth, so natural size is worked out for this canvas.
                    // Example: w = 2540 at 96 gives ws = 96 pixels.
                    wi = Borland.Vcl.Units.Windows.GetDeviceCaps(ACanvas.Handle, 88);
                    hi = Borland.Vcl.Units.Windows.GetDeviceCaps(ACanvas.Handle, 90);
                    int ws = Borland.Vcl.Units.Windows.MulDiv(w, wi, 2540);
                    int hs = Borland.Vcl.Units.Windows.MulDiv(h, hi, 2540);
                    // Natural-size drawing starts at the top-left of Rect; the source starts at y
                    // = h with height -h, flipping it instead of the destination.
                    gpPicture.Render(ACanvas.Handle, Rect.Left, Rect.Top, ws, hs, 0, h, w, -h, Rect);
                }
            }
        }

        /// <summary>
        /// Each of these four raisers calls its handler only when one is set; the download thread
        /// calls them through Synchronize.
        /// </summary>
        protected internal void DownLoadError(string err)
        {
            if ((FOnDownLoadError != null))
            {
                FOnDownLoadError(this, err);
            }
        }

        protected internal void DownLoadComplete()
        {
            if ((FOnDownLoadComplete != null))
            {
                FOnDownLoadComplete(this);
            }
        }

        /// <summary>
        /// A handler may set cancel to true; the download loop tests it after each chunk.
        /// </summary>
        protected internal void DownLoadCancel(ref bool cancel)
        {
            if ((FOnDownLoadCancel != null))
            {
                FOnDownLoadCancel(this, ref cancel);
            }
        }

        /// <summary>
        /// dwSize is the number of bytes received so far; dwTotSize is the response's content
        /// length, or 0 when it is unknown.
        /// </summary>
        protected internal void DownLoadProgress(uint dwSize, uint dwTotSize)
        {
            if ((FOnDownLoadProgress != null))
            {
                FOnDownLoadProgress(this, dwSize, dwTotSize);
            }
        }

        /// <summary>
        /// Starts empty, at frame 1, with asynchronous URL loading on and 96 pixels per inch on
        /// both axes; -1 marks the frame count and animation counters as not yet set.
        /// </summary>
        public THTMLPicture()
        {
            FDatastream = new Borland.Vcl.TMemoryStream();
            FIsEmpty = true;
            gpPicture = null;
            FLogPixX = 96;
            FLogPixY = 96;
            FThreadBusy = false;
            FAsynch = true;
            FFrameCount = -1;
            FNextCount = -1;
            FTimerCount = -1;
            FFrame = 1;
            FIsDB = false;
        }

        /// <remarks>
        /// From IDisposable
        /// </remarks>
        public virtual void Dispose()
        {
            // Later calls do nothing, since Disposed_ is already set.
            if (!Disposed_)
            {
                FDatastream.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Resets frame count, animation counters and frame before copying. Setting Frame calls
        /// SetFrame, which rebuilds gpPicture from the bytes still in the stream and may raise
        /// OnFrameChange. A null Source clears the stream. Another THTMLPicture's bytes are copied
        /// in and decoded, then OnChange fires. A Source of any other type changes nothing further.
        /// </summary>
        public override void Assign(System.MarshalByRefObject Source)
        {
            FIsEmpty = true;
            gpPicture = null;
            FFrameCount = -1;
            FNextCount = -1;
            FTimerCount = -1;
            this.Frame = 1;
            if ((Source == null))
            {
                FDatastream.Clear();
            }
            else
                if (Source is THTMLPicture)
            {
                FDatastream.LoadFromStream((Source as THTMLPicture).FDatastream);
                FIsEmpty = false;
                this.LoadPicture();
                if ((this.OnChange != null))
                {
                    this.OnChange(this);
                }
            }
        }

        public override void LoadFromFile([System.Runtime.InteropServices.In()] string FileName)
        {
            // Any exception, from reading, decoding or the OnChange handler, is caught and only
            // marks the picture empty.
            try
            {
                FDatastream.LoadFromFile(FileName);
                FIsEmpty = false;
                // The count is cleared before LoadPicture, which uses GetFrameCount to decide
                // whether to cut out a frame; a count left from earlier data would decide wrongly.
                FFrameCount = -1;
                this.LoadPicture();
                if ((this.OnChange != null))
                {
                    this.OnChange(this);
                }
            }
            catch (System.Exception)
            {
                FIsEmpty = true;
            }
        }

        public override void LoadFromStream(Borland.Vcl.TStream Stream)
        {
            // A null stream changes nothing. FFrame keeps its value, so for a multi-frame GIF the
            // frame shown is that number in the new data.
            if ((Stream != null))
            {
                FDatastream.LoadFromStream(Stream);
                FIsEmpty = false;
                FFrameCount = -1;
                this.LoadPicture();
                if ((this.OnChange != null))
                {
                    this.OnChange(this);
                }
            }
        }

        public override void SaveToStream(Borland.Vcl.TStream Stream)
        {
            if ((Stream != null))
            {
                FDatastream.SaveToStream(Stream);
            }
        }

        /// <summary>
        /// Looks up resource type 10 by name first and does nothing when it is missing; the
        /// resource stream is freed even if loading throws.
        /// </summary>
        public void LoadFromResourceName(int Instance, [System.Runtime.InteropServices.In()] string ResName)
        {
            if ((Borland.Vcl.Units.Windows.FindResource(Instance, ResName, 10) != 0))
            {
                Borland.Vcl.TCustomMemoryStream Stream = new Borland.Vcl.TResourceStream(Instance, ResName, 10);
                try
                {
                    this.LoadFromStream(Stream);
                }
                finally
                {
                    Stream.Free();
                }
            }
        }

        /// <summary>
        /// Opens resource type 10 by ID with no lookup first.
        /// </summary>
        public void LoadFromResourceID(int Instance, int ResID)
        {
            Borland.Vcl.TCustomMemoryStream Stream = new Borland.Vcl.TResourceStream(Instance, ResID, 10, default);
            try
            {
                this.LoadFromStream(Stream);
            }
            finally
            {
                Stream.Free();
            }
        }

        public void LoadFromURL(string url)
        {
            string scr;
            scr = Borland.Vcl.Units.SysUtils.UpperCase(url);
            if ((Borland.Delphi.Units.System.Pos("RES://", scr) == 1))
            {
                ID = url;
                // Cutting six characters from the original string keeps the name's case; an empty
                // remainder loads nothing.
                url = url.Remove(0, 6);
                if ((url != ""))
                {
                    this.LoadFromResourceName(Borland.Vcl.Units.WinUtils.HInstance(), url);
                }
            }
            else
                if ((Borland.Delphi.Units.System.Pos("FILE://", scr) == 1))
            {
                ID = url;
                url = url.Remove(0, 7);
                if ((url != ""))
                {
                    this.LoadFromFile(url);
                }
            }
            else
                if (FAsynch)
            {
                // While a download runs, a new URL is ignored, not queued.
                if (!FThreadBusy)
                {
                    FURL = url;
                    FThreadBusy = true;
                    new TDownLoadThread(this);
                }
            }
            else
            {
                // With asynchronous loading off, the URL is only recorded as FURL and ID; nothing
                // is fetched here.
                FURL = url;
                ID = url;
            }
        }

        /// <summary>
        /// Both clipboard methods have empty bodies and leave their arguments unchanged.
        /// </summary>
        public override void LoadFromClipboardFormat(ushort AFormat, int AData, [Borland.Vcl.HPALETTE()] uint APalette)
        {
        }

        public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [Borland.Vcl.HPALETTE()] ref uint APalette)
        {
        }

        // Properties
        [System.ComponentModel.Browsable(false)]
        public bool Busy
        {
            // True from the start of a download until its thread finishes, whatever the outcome.
            get
            {
                return FThreadBusy;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Asynch
        {
            get
            {
                return FAsynch;
            }

            set
            {
                FAsynch = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string ID
        {
            get
            {
                return FID;
            }

            set
            {
                FID = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsDB
        {
            get
            {
                return FIsDB;
            }

            set
            {
                FIsDB = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsGIF
        {
            get
            {
                return this.IsGIFFile();
            }
        }

        /// <summary>
        /// Counted once and cached; -1 when the data is not a GIF.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int FrameCount
        {
            get
            {
                return this.GetFrameCount();
            }
        }

        /// <summary>
        /// Delay of 1-based frame i in hundredths of a second, or -1; reading it also updates
        /// FFrameTransp and FFrameDisposal for that frame.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("FrameTime")]
        [System.ComponentModel.Browsable(false)]
        public int this[int i]
        {
            get
            {
                return this.GetFrameTime(i);
            }
        }

        /// <summary>
        /// A positive FAnimMaxY takes precedence over the picture's own height.
        /// </summary>
        public int GetMaxHeight()
        {
            int Result;
            if ((gpPicture == null))
            {
                Result = 0;
            }
            else
                if ((FAnimMaxY > 0))
            {
                Result = FAnimMaxY;
            }
            else
            {
                int temp;
                gpPicture.get_Height(out temp);
                Result = Borland.Vcl.Units.Windows.MulDiv(temp, FLogPixY, 2540);
            }

            return Result;
        }

        /// <summary>
        /// A positive FAnimMaxX, the GIF screen width, is returned as is, not scaled by FLogPixX.
        /// </summary>
        public int GetMaxWidth()
        {
            int Result;
            if ((gpPicture == null))
            {
                Result = 0;
            }
            else
                if ((FAnimMaxX > 0))
            {
                Result = FAnimMaxX;
            }
            else
            {
                int temp;
                gpPicture.get_Width(out temp);
                Result = Borland.Vcl.Units.Windows.MulDiv(temp, FLogPixX, 2540);
            }

            return Result;
        }

        /// <summary>
        /// There is no range check: the value is stored, and the picture is rebuilt and
        /// OnFrameChange raised only when the stream holds data.
        /// </summary>
        public void SetFrame([System.Runtime.InteropServices.In()] int Value)
        {
            FFrame = Value;
            if ((FDatastream.Size > 0))
            {
                this.LoadPicture();
                if ((this.get_OnFrameChange() != null))
                {
                    this.get_OnFrameChange()(this);
                }
            }
        }

        /// <summary>
        /// Wraps from the last frame back to 1; FramePrev wraps from 1 to the last frame, or stays
        /// at 1 when there are no frames. Neither FrameNext nor FramePrev reloads the picture or
        /// raises OnFrameChange.
        /// </summary>
        public void FrameNext()
        {
            // Reads the cached FFrameCount field, not the FrameCount property, so while it is
            // still -1 every call goes back to frame 1.
            if ((FFrame < FFrameCount))
            {
                ++FFrame;
            }
            else
            {
                FFrame = 1;
            }
        }

        public void FramePrev()
        {
            if ((FFrame > 1))
            {
                --FFrame;
            }
            else
            {
                // FrameCount counts frames if needed; for a non-GIF it is -1, and Max keeps the
                // frame at 1.
                FFrame = System.Math.Max(1, this.FrameCount);
            }
        }

        /// <summary>
        /// Called on each tick of the controls' 100 ms timer; true when the frame changed.
        /// </summary>
        public bool Step()
        {
            bool Result = false;
            // Empty pictures, other formats and single-frame GIFs never advance, and Step returns
            // false for them.
            if (this.Empty || !this.IsGIFFile() || (this.FrameCount <= 1))
            {
                return Result;
            }
            // FTimerCount starts at -1, so the first counted tick is tick 0.
            ++FTimerCount;
            // The frame time is in hundredths of a second and a tick is 100 ms; a frame shows
            // for at least one tick.
            if (FNextCount == -1)
            {
                FNextCount = FTimerCount + System.Math.Max(1, this.GetFrameTime(FFrame) / 10);
            }
            // Example: a delay of 25 gives 25 / 10 = 2 ticks, so a frame set at tick 0 advances at
            // tick 2; a delay of 5 gives 0, raised to 1.
            if (FTimerCount >= FNextCount)
            {
                this.FrameNext();
                // FrameNext only moves the number; SetFrame rebuilds the picture and raises
                // OnFrameChange, and only then is the new frame's delay read.
                this.SetFrame(FFrame);
                FNextCount = FTimerCount + System.Math.Max(1, this.GetFrameTime(FFrame) / 10);
                Result = true;
            }
            return Result;
        }

        // properties
        [System.ComponentModel.Browsable(false)]
        public int MaxWidth
        {
            get
            {
                return this.GetMaxWidth();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int MaxHeight
        {
            get
            {
                return this.GetMaxHeight();
            }
        }

        /// <summary>
        /// Set by GIFFrame when it cuts out the current frame; 0 when no frame has been cut.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ushort FrameXPos
        {
            get
            {
                return FFrameXPos;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public ushort FrameYPos
        {
            get
            {
                return FFrameYPos;
            }
        }

        /// <summary>
        /// Draw reads this to choose between filling Rect and natural size.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool Stretch
        {
            get
            {
                return FStretched;
            }

            set
            {
                FStretched = value;
            }
        }

        /// <summary>
        /// Setting goes through SetFrame, so the picture is rebuilt at once.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int Frame
        {
            get
            {
                return FFrame;
            }

            [param: System.Runtime.InteropServices.In()]
            set
            {
                this.SetFrame(value);
            }
        }

        /// <summary>
        /// These accessors are synchronized on the instance, so handler reads and writes from the
        /// download and main threads do not interleave.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnFrameChange()
        {
            return FOnFrameChange;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnFrameChange(Borland.Vcl.TNotifyEvent Value)
        {
            FOnFrameChange = Value;
        }

        /// <summary>
        /// Holds one handler only: add replaces any handler already set, and remove clears it only
        /// when given that same handler. The four download events below work the same way.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnFrameChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnFrameChange(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnFrameChange() == value)
                {
                    this.set_OnFrameChange(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDownloadErrorEvent get_OnDownLoadError()
        {
            return FOnDownLoadError;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDownLoadError(TDownloadErrorEvent Value)
        {
            FOnDownLoadError = Value;
        }

        /// <summary>
        /// Raised with the exception message when a download fails.
        /// </summary>
        public event TDownloadErrorEvent OnDownLoadError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnDownLoadError(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnDownLoadError() == value)
                {
                    this.set_OnDownLoadError(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDownloadCompleteEvent get_OnDownLoadComplete()
        {
            return FOnDownLoadComplete;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDownLoadComplete(TDownloadCompleteEvent Value)
        {
            FOnDownLoadComplete = Value;
        }

        /// <summary>
        /// Raised after the downloaded bytes are loaded and ID is set to the URL.
        /// </summary>
        public event TDownloadCompleteEvent OnDownLoadComplete
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnDownLoadComplete(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnDownLoadComplete() == value)
                {
                    this.set_OnDownLoadComplete(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDownloadCancelEvent get_OnDownLoadCancel()
        {
            return FOnDownLoadCancel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDownLoadCancel(TDownloadCancelEvent Value)
        {
            FOnDownLoadCancel = Value;
        }

        /// <summary>
        /// The only handler that can stop a running download.
        /// </summary>
        public event TDownloadCancelEvent OnDownLoadCancel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnDownLoadCancel(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnDownLoadCancel() == value)
                {
                    this.set_OnDownLoadCancel(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDownloadProgressEvent get_OnDownLoadProgress()
        {
            return FOnDownLoadProgress;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDownLoadProgress(TDownloadProgressEvent Value)
        {
            FOnDownLoadProgress = Value;
        }

        /// <summary>
        /// Raised after each chunk of up to 4096 bytes arrives.
        /// </summary>
        public event TDownloadProgressEvent OnDownLoadProgress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnDownLoadProgress(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnDownLoadProgress() == value)
                {
                    this.set_OnDownLoadProgress(null);
                }
            }
        }

        static THTMLPicture()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::PictureContainer.Units.PictureContainer).TypeHandle);
        }
    }

    [Borland.Delphi.TUnitNameAttribute("PictureContainer")]
    public partial class TDownLoadThread : Borland.Vcl.TThread
    {
        /// <summary>
        /// Stored by the constructor after the base constructor has already started the thread;
        /// Execute waits for it.
        /// </summary>
        internal THTMLPicture HTMLPicture;

        /// <summary>
        /// Downloads the picture's URL; progress and cancel go through the picture's handlers, a
        /// failure to DownLoadError. The picture is told on the thread that made it.
        /// </summary>
        protected internal override void Execute()
        {
            // The thread starts in the base constructor, before this class's constructor has
            // stored the picture.
            while (HTMLPicture == null)
            {
                System.Threading.Thread.Yield();
            }
            try
            {
                // WebRequest.Create picks the request type from the URL's scheme.
                System.Net.WebRequest request = System.Net.WebRequest.Create(HTMLPicture.FURL);
                using (System.Net.WebResponse response = request.GetResponse())
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    // ContentLength is -1 when no length was sent; Max turns that into a total of
                    // 0.
                    uint total = (uint)System.Math.Max(0, response.ContentLength);
                    uint size = 0;
                    bool cancel = false;
                    byte[] buffer = new byte[4096];
                    int n;
                    Borland.Vcl.TMemoryStream data = new Borland.Vcl.TMemoryStream();
                    // Stops at end of data or when a handler sets cancel; chunks collect in data,
                    // whatever their size.
                    while (!cancel && ((n = stream.Read(buffer, 0, buffer.Length)) > 0))
                    {
                        data.Write(buffer, n);
                        size = size + (uint)n;
                        // Synchronize waits until each call has run on the main thread. The
                        // lambdas share size and cancel with this method, so the handler's write
                        // to cancel is what the loop condition tests next.
                        this.Synchronize(() => HTMLPicture.DownLoadProgress(size, total));
                        this.Synchronize(() => HTMLPicture.DownLoadCancel(ref cancel));
                    }
                    if (!cancel)
                    {
                        // Loading, setting ID and the completion event run as one step on the main
                        // thread, so the complete handler sees the new picture and ID.
                        this.Synchronize(() =>
                        {
                            HTMLPicture.LoadFromStream(data);
                            HTMLPicture.ID = HTMLPicture.FURL;
                            HTMLPicture.DownLoadComplete();
                        });
                    }
                    // After a cancel the bytes are discarded, and the picture keeps its previous
                    // data.
                    data.Free();
                }
            }
            catch (System.Exception e)
            {
                // Failures while requesting or reading end here; the message goes to DownLoadError
                // on the main thread.
                this.Synchronize(() => HTMLPicture.DownLoadError(e.Message));
            }
            finally
            {
                // Runs on the worker thread after success, cancel or error, letting LoadFromURL
                // start the next download.
                HTMLPicture.FThreadBusy = false;
            }
        }

        /// <summary>
        /// base(false) starts the thread at once; FreeOnTerminate makes the thread object free
        /// itself when Execute returns.
        /// </summary>
        public TDownLoadThread(THTMLPicture aHTMLPicture) : 
                base(false)
        {
            HTMLPicture = aHTMLPicture;
            this.FreeOnTerminate = true;
        }

        static TDownLoadThread()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::PictureContainer.Units.PictureContainer).TypeHandle);
        }
    }

    [Borland.Delphi.TUnitNameAttribute("PictureContainer")]
    public partial class THTMLPictureCache : Borland.Vcl.TList
    {
        /// <summary>
        /// Entries are plain list items; the indexer reads them back with as, so an entry that is
        /// not a THTMLPicture reads as null.
        /// </summary>
        internal void SetPicture(int Index, THTMLPicture Value)
        {
            base[Index] = Value;
        }

        internal THTMLPicture GetPicture(int Index)
        {
            return base[Index] as THTMLPicture;
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public THTMLPicture this[int Index]
        {
            get
            {
                return this.GetPicture(Index);
            }

            set
            {
                this.SetPicture(Index, value);
            }
        }

        /// <summary>
        /// Creates an empty picture, appends it and returns it for loading.
        /// </summary>
        public THTMLPicture AddPicture()
        {
            THTMLPicture Result;
            Result = new THTMLPicture();
            this.Add(Result);
            return Result;
        }

        /// <summary>
        /// Linear search returning the first picture whose ID is equal by ordinal, case-sensitive
        /// comparison, or null when none matches.
        /// </summary>
        public THTMLPicture FindPicture(string ID)
        {
            int i;
            THTMLPicture Result = default;
            for (i = 1; i <= this.Count; ++i)
            {
                if ((this[(i - 1)].ID == ID))
                {
                    Result = this[(i - 1)];
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Frees every picture but removes no entries, so Count stays the same.
        /// </summary>
        public void ClearPictures()
        {
            int i;
            for (i = 1; i <= this.Count; ++i)
            {
                this[(i - 1)].Free();
            }
        }

        /// <summary>
        /// Steps every picture on each call without stopping at the first change, so each animation
        /// keeps its own timing; returns true when any frame changed.
        /// </summary>
        public bool Animate()
        {
            int i;
            bool Result = false;
            for (i = 1; i <= this.Count; ++i)
            {
                if (this[(i - 1)].Step())
                {
                    Result = true;
                }
            }

            return Result;
        }

        static THTMLPictureCache()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::PictureContainer.Units.PictureContainer).TypeHandle);
        }
    }
}
