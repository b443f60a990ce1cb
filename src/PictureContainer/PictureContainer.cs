/*
 * Displays one THTMLPicture inside a VCL graphic control and keeps a named, ordered list of such
 * pictures. THTMLImage owns its picture for its whole life: the constructor creates it and wires
 * its change and download callbacks back into the control, Paint draws it at the placement chosen
 * by PicturePosition, and Destroy frees it. Download callbacks are passed on to the control's own
 * single-handler events, with the control as sender. TPictureItem pairs a picture with a name and
 * a tag, and TPictureCollection holds those items, steps all their pictures together and looks
 * pictures up by name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using PictureContainer.Units;

namespace PictureContainer
{
    [Borland.Delphi.TUnitNameAttribute("PictureContainer")]
    public partial class THTMLImage : Borland.Vcl.TGraphicControl
    {
        /// <summary>
        /// Standard GetDeviceCaps indexes for the horizontal and vertical logical pixels per inch
        /// of a device context; Loaded reads both from the control's canvas.
        /// </summary>
        private const Int32 LOGPIXELSX = 88;
        private const Int32 LOGPIXELSY = 90;

        /// <summary>
        /// Created in the constructor and freed in Destroy; the HTMLPicture setter copies into this
        /// object instead of replacing it, so the reference stays the same for the control's whole
        /// life.
        /// </summary>
        internal THTMLPicture FHTMLPicture;
        /// <summary>
        /// Set once Destroy has run, so a repeated Destroy call does nothing instead of freeing the
        /// picture a second time.
        /// </summary>
        internal bool Disposed_;
        internal TPicturePosition FPicturePosition;
        /// <summary>
        /// Each of these fields holds at most one handler; the event accessors below set or clear
        /// it rather than combining delegates.
        /// </summary>
        internal TDownloadCancelEvent FOnDownLoadCancel;
        internal TDownloadCompleteEvent FOnDownLoadComplete;
        internal TDownloadErrorEvent FOnDownLoadError;
        internal TDownloadProgressEvent FOnDownLoadProgress;

        /// <summary>
        /// Copies Value's content into the owned picture with Assign; the caller keeps ownership of
        /// Value, and the control keeps the picture it will free in Destroy.
        /// </summary>
        internal void SetHTMLPicture(THTMLPicture Value)
        {
            FHTMLPicture.Assign(Value);
            // Repaints the control so the copied picture shows at once.
            this.Invalidate();
        }

        /// <summary>
        /// Attached to the picture's OnChange in the constructor, so any change to the picture's
        /// content schedules a repaint.
        /// </summary>
        internal void PictureChanged(System.Object sender)
        {
            this.Invalidate();
        }

        internal void SetPicturePosition(TPicturePosition Value)
        {
            // Skips the repaint when the placement does not change.
            if (FPicturePosition != Value)
            {
                FPicturePosition = Value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Forwards the picture's download error with this control, not the picture, as sender;
        /// with no handler set the error is dropped.
        /// </summary>
        internal void DownLoadError(System.Object Sender, String err)
        {
            if (FOnDownLoadError != null)
            {
                FOnDownLoadError(this, err);
            }
        }

        /// <summary>
        /// Reports the end of a download with the control as sender; nothing happens when no
        /// handler is set.
        /// </summary>
        internal void DownLoadComplete(System.Object Sender)
        {
            if (FOnDownLoadComplete != null)
            {
                FOnDownLoadComplete(this);
            }
        }

        /// <summary>
        /// Cancel is passed by reference so a handler can set it to stop the download; with no
        /// handler set it keeps the value the picture passed in.
        /// </summary>
        internal void DownLoadCancel(System.Object Sender, ref Boolean Cancel)
        {
            if (FOnDownLoadCancel != null)
            {
                FOnDownLoadCancel(this, ref Cancel);
            }
        }

        /// <summary>
        /// dwSize and dwTotSize pass through unchanged, so a handler can show progress as dwSize
        /// out of dwTotSize.
        /// </summary>
        internal void DownLoadProgress(System.Object Sender, UInt32 dwSize, UInt32 dwTotSize)
        {
            if (FOnDownLoadProgress != null)
            {
                FOnDownLoadProgress(this, dwSize, dwTotSize);
            }
        }

        /// <summary>
        /// Positions are measured from the control's top-left corner in client pixels.
        /// </summary>
        protected internal override void Paint()
        {
            // The inherited paint runs first, so the picture is drawn over whatever it draws.
            base.Paint();
            // A null or empty picture draws nothing beyond the inherited paint.
            if (FHTMLPicture != null && ! FHTMLPicture.Empty)
            {
                switch (FPicturePosition)
                {
                    // Drawn at the origin; a picture larger than the control is clipped on the
                    // right and bottom.
                    case TPicturePosition.bpTopLeft:
                        {
                            this.Canvas.Draw(0, 0, FHTMLPicture);
                            break;
                        }
                    case TPicturePosition.bpTopRight:
                        {
                            // Max returns the larger of its two arguments. A picture wider than the
                            // control is therefore drawn at x = 0, keeping its left edge visible
                            // and clipping the right, rather than starting at a negative x.
                            this.Canvas.Draw(Max(0,this.Width - FHTMLPicture.Width), 0, FHTMLPicture);
                            break;
                        }
                    case TPicturePosition.bpBottomLeft:
                        {
                            // Same clamp vertically: a picture taller than the control sits at y =
                            // 0 with its bottom clipped.
                            this.Canvas.Draw(0, Max(0,this.Height - FHTMLPicture.Height), FHTMLPicture);
                            break;
                        }
                    case TPicturePosition.bpBottomRight:
                        {
                            // Both clamps apply. Example: a 100 x 100 control and a 30 x 40
                            // picture place the picture at (70, 60).
                            this.Canvas.Draw(Max(0,this.Width - FHTMLPicture.Width), Max(0,this.Height - FHTMLPicture.Height), FHTMLPicture);
                            break;
                        }
                    case TPicturePosition.bpCenter:
                        {
                            // Halves the free space with a right shift. Example: a 100 x 100
                            // control and a 30 x 40 picture give (70 >> 1, 60 >> 1) = (35, 30); a
                            // picture larger than the control gets 0 on that axis.
                            this.Canvas.Draw((Max(0,this.Width - FHTMLPicture.Width)) >> 1, (Max(0,this.Height - FHTMLPicture.Height)) >> 1, FHTMLPicture);
                            break;
                        }
                    // Repeats the picture in rows and columns from the top-left until the control
                    // is covered; tiles on the last row and column may be clipped.
                    case TPicturePosition.bpTiled:
                        {
                            Int32 y = 0;
                            // Example: a 100 x 100 control and a 30 x 40 picture give columns at x
                            // = 0, 30, 60, 90 and rows at y = 0, 40, 80, for 12 draws.
                            while(y < this.Height)
                            {
                                Int32 x = 0;
                                while(x < this.Width)
                                {
                                    this.Canvas.Draw(x, y, FHTMLPicture);
                                    x = x + FHTMLPicture.Width;
                                }
                                y = y + FHTMLPicture.Height;
                            }
                            break;
                        }
                    // Scales the picture to the full client rectangle; the picture's aspect ratio
                    // is not kept.
                    case TPicturePosition.bpStretched:
                        {
                            this.Canvas.StretchDraw(Types.Rect(0, 0, this.Width, this.Height), FHTMLPicture);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs after the component's stored properties are read; the canvas's pixels-per-inch
        /// values are then copied onto the picture.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            // Queries the canvas's device context with Win32 GetDeviceCaps, so the canvas handle
            // must be available at this point.
            FHTMLPicture.FLogPixX = Windows.GetDeviceCaps(this.Canvas.Handle, LOGPIXELSX);
            FHTMLPicture.FLogPixY = Windows.GetDeviceCaps(this.Canvas.Handle, LOGPIXELSY);
        }

        /// <summary>
        /// The 100 x 100 size set here is the default before any stored or assigned size is
        /// applied.
        /// </summary>
        public THTMLImage(System.ComponentModel.Component aOwner)
            : base(aOwner)
        {
            FHTMLPicture = new THTMLPicture();
            // Hooks repaints to picture changes before any content is loaded into the picture.
            FHTMLPicture.OnChange = PictureChanged;
            this.Width = 100;
            this.Height = 100;
            // Routes the four picture download callbacks through the forwarding methods above,
            // which swap the sender for this control and call the control's own handlers.
            FHTMLPicture.set_OnDownLoadError(DownLoadError);
            FHTMLPicture.set_OnDownLoadCancel(DownLoadCancel);
            FHTMLPicture.set_OnDownLoadProgress(DownLoadProgress);
            FHTMLPicture.set_OnDownLoadComplete(DownLoadComplete);
        }
        /// <summary>
        /// Frees the owned picture before the inherited teardown, then marks the control destroyed
        /// so later calls return at once.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FHTMLPicture.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// The getter returns the owned picture itself, so changes made through it act on the
        /// control's picture and reach PictureChanged.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public THTMLPicture HTMLPicture { get { return FHTMLPicture; } set { SetHTMLPicture(value); } }

        [System.ComponentModel.Browsable(true)]
        public TPicturePosition PicturePosition { get { return FPicturePosition; } set { SetPicturePosition(value); } }

        #region ' Properties '

        /// <summary>
        /// This region republishes inherited properties with new so they appear as browsable; each
        /// one just reads and writes the base property.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(TAlign.alNone)]
        new
        public Borland.Vcl.TAlign Align { get { return base.Align; } set { base.Align = value; } }

        new
        public Borland.Vcl.TAnchors Anchors { get { return base.Anchors; } set { base.Anchors = value; } }

        /// <summary>
        /// Forwards the base class's decision on whether the Anchors value is stored.
        /// </summary>
        new
        public Boolean stored_Anchors() { return base.stored_Anchors(); } 

        [Browsable(true)]
        new
        public Borland.Vcl.TSizeConstraints Constraints { get { return base.Constraints; } set { base.Constraints = value; } }

        [DefaultValue(TDragKind.dkDrag)]

        [Browsable(true)]
        new
        public Borland.Vcl.TDragKind DragKind { get { return base.DragKind; } set { base.DragKind = value; } }

        /// <summary>
        /// The default drag cursor is given as its raw numeric value.
        /// </summary>
        [DefaultValue((short)(-12))]

        [Browsable(true)]
        new
        public Borland.Vcl.TCursor DragCursor { get { return base.DragCursor; } set { base.DragCursor = value; } }

        [Browsable(true)]
        [DefaultValue(TDragMode.dmManual)]
        new
        public Borland.Vcl.TDragMode DragMode { get { return base.DragMode; } set { base.DragMode = value; } }

        new
        public String Hint { get { return base.Hint; } set { base.Hint = value; } }

        new
        public Boolean stored_Hint() { return base.stored_Hint(); } 

        [Browsable(true)]
        [DefaultValue(true)]
        new
        public Boolean ParentShowHint { get { return base.ParentShowHint; } set { base.ParentShowHint = value; } }

        new
        public Boolean ShowHint { get { return base.ShowHint; } set { base.ShowHint = value; } }

        new
        public Boolean stored_ShowHint() { return base.stored_ShowHint(); } 

        new
        public Boolean Visible { get { return base.Visible; } set { base.Visible = value; } }

        new
        public Boolean stored_Visible() { return base.stored_Visible(); } 

        #endregion ' Properties '

        #region ' Events '

        /// <summary>
        /// This region republishes inherited event accessors; each is marked Synchronized, so it
        /// holds a lock on this instance while it runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TNotifyEvent get_OnClick() { return base.get_OnClick(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnClick(Borland.Vcl.TNotifyEvent Value) { base.set_OnClick(Value); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Boolean stored_OnClick() { return base.stored_OnClick(); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnContextPopup(Borland.Vcl.TContextPopupEvent Value) { base.set_OnContextPopup(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TNotifyEvent get_OnDblClick() { return base.get_OnDblClick(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value) { base.set_OnDblClick(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnDragDrop(Borland.Vcl.TDragDropEvent Value) { base.set_OnDragDrop(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnDragOver(Borland.Vcl.TDragOverEvent Value) { base.set_OnDragOver(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TEndDragEvent get_OnEndDock() { return base.get_OnEndDock(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnEndDock(Borland.Vcl.TEndDragEvent Value) { base.set_OnEndDock(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TStartDockEvent get_OnStartDock() { return base.get_OnStartDock(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnStartDock(Borland.Vcl.TStartDockEvent Value) { base.set_OnStartDock(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnEndDrag(Borland.Vcl.TEndDragEvent Value) { base.set_OnEndDrag(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnMouseDown(Borland.Vcl.TMouseEvent Value) { base.set_OnMouseDown(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnMouseUp(Borland.Vcl.TMouseEvent Value) { base.set_OnMouseUp(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public Borland.Vcl.TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        new
        public void set_OnStartDrag(Borland.Vcl.TStartDragEvent Value) { base.set_OnStartDrag(Value); }

        /// <summary>
        /// Not a multicast event: add replaces any handler already set, and remove clears the
        /// handler only if it equals the one passed. Example: adding A then B leaves only B, and a
        /// later remove of A does nothing.
        /// </summary>
        public event TDownloadErrorEvent OnDownLoadError
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDownLoadError(value); }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnDownLoadError() == value) set_OnDownLoadError(null); }
        }
        /// <summary>
        /// Reads the field that DownLoadError checks before forwarding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public TDownloadErrorEvent get_OnDownLoadError()
        {
            return this.FOnDownLoadError;
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDownLoadError(TDownloadErrorEvent Value)
        {
            this.FOnDownLoadError = Value;
        }

        /// <summary>
        /// Same single-handler rules as OnDownLoadError: add replaces, and remove clears only a
        /// matching handler.
        /// </summary>
        public event TDownloadCompleteEvent OnDownLoadComplete
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDownLoadComplete(value); }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnDownLoadComplete() == value) set_OnDownLoadComplete(null); }
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public TDownloadCompleteEvent get_OnDownLoadComplete()
        {
            return this.FOnDownLoadComplete;
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDownLoadComplete(TDownloadCompleteEvent Value)
        {
            this.FOnDownLoadComplete = Value;
        }

        /// <summary>
        /// Same single-handler rules; the handler stored here is the one that can set Cancel in
        /// DownLoadCancel.
        /// </summary>
        public event TDownloadCancelEvent OnDownLoadCancel
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDownLoadCancel(value); }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnDownLoadCancel() == value) set_OnDownLoadCancel(null); }
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public TDownloadCancelEvent get_OnDownLoadCancel()
        {
            return this.FOnDownLoadCancel;
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDownLoadCancel(TDownloadCancelEvent Value)
        {
            this.FOnDownLoadCancel = Value;
        }

        /// <summary>
        /// Same single-handler rules; DownLoadProgress calls the handler stored here.
        /// </summary>
        public event TDownloadProgressEvent OnDownLoadProgress
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDownLoadProgress(value); }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnDownLoadProgress() == value) set_OnDownLoadProgress(null); }
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public TDownloadProgressEvent get_OnDownLoadProgress()
        {
            return this.FOnDownLoadProgress;
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDownLoadProgress(TDownloadProgressEvent Value)
        {
            this.FOnDownLoadProgress = Value;
        }

        #endregion ' Events '
        /// <summary>
        /// Returns the larger of a and b; Paint uses it to keep draw offsets from going negative.
        /// </summary>
        private static int Max(int a, int b)
        {
            return (a > b) ? a : b;
        }
    }

    [Borland.Delphi.TUnitNameAttribute("PictureContainer")]
    public partial class TPictureItem : Borland.Vcl.TCollectionItem
    {
        /// <summary>
        /// Owned by the item: created in the constructor, copied into by the setter and by Assign,
        /// and freed in Destroy.
        /// </summary>
        internal THTMLPicture FPicture;
        /// <summary>
        /// Guards Destroy against running twice, as in THTMLImage.
        /// </summary>
        internal bool Disposed_;
        /// <summary>
        /// Stored and copied only; nothing shown here reads it.
        /// </summary>
        internal Int32 FTag;
        /// <summary>
        /// The key that FindPicture matches on.
        /// </summary>
        internal String FName;

        /// <summary>
        /// Copies Value's content into the item's own picture; the caller keeps ownership of Value.
        /// </summary>
        internal void SetPicture(THTMLPicture Value)
        {
            FPicture.Assign(Value);
        }

        public TPictureItem(TCollection Collection)
            : base(Collection)
        {
            FPicture = new THTMLPicture();
        }
        /// <summary>
        /// Frees the picture before the inherited teardown, then sets Disposed_ so a second call
        /// does nothing.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FPicture.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Source must be a non-null TPictureItem: the casts throw for any other type, and reading
        /// Name throws for null. Name and Tag are copied as values and the picture's content is
        /// copied into this item's own picture, so the two items share no picture.
        /// </summary>
        public override void Assign(System.MarshalByRefObject Source)
        {
            this.Name = ((TPictureItem)Source).Name;
            this.Tag = ((TPictureItem)Source).Tag;
            this.Picture.Assign(((TPictureItem)Source).Picture);
        }
        [Browsable(true)]
        public THTMLPicture Picture { get { return FPicture; } set { SetPicture(value); } }

        [Browsable(true)]
        public String Name { get { return FName; } set { FName = value; } }

        [Browsable(true)]
        public Int32 Tag { get { return FTag; } set { FTag = value;  } }
    }

    [Borland.Delphi.TUnitNameAttribute("PictureContainer")]
    public partial class TPictureCollection : TCollection
    {
        /// <summary>
        /// The component passed to the constructor, returned by GetOwner.
        /// </summary>
        internal Component FOwner;

        /// <summary>
        /// Returns null if the base item at Index is not a TPictureItem.
        /// </summary>
        internal TPictureItem GetItem(Int32 Index)
        {
            return base.get_Items(Index) as TPictureItem;
        }

        internal void SetItem(Int32 Index, TPictureItem Value)
        {
            base.SetItem(Index, Value);
        }

        /// <summary>
        /// Reports the constructor's owner to the VCL collection machinery.
        /// </summary>
        protected internal override MarshalByRefObject GetOwner()
        {
            return FOwner;
        }

        /// <summary>
        /// Passing TPictureItem's metaclass to the base constructor makes the base collection
        /// create TPictureItem objects whenever it adds or inserts items.
        /// </summary>
        public TPictureCollection(System.ComponentModel.Component AOwner)
            : base(TPictureItem.MetaTPictureItem.Instance)
        {
            this.FOwner = AOwner;
        }

        new
        public TPictureItem Add()
        {
            // The base call creates the item from the metaclass; the as cast returns it typed, or
            // null if it is some other type.
            return base.Add() as TPictureItem;
        }

        new
        public TPictureItem Insert(Int32 index)
        {
            // Inserts a new item at index, moving later items up by one, and returns it typed as
            // in Add.
            return base.Insert(index) as TPictureItem;
        }

        /// <summary>
        /// Steps every item's picture, as THTMLPictureCache.Animate does; true if any frame changed.
        /// </summary>
        public bool Animate()
        {
            bool Result = false;
            // Every picture is stepped even after one has reported a change; the loop never stops
            // early, so no picture misses its step.
            for (int i = 0; i < this.Count; ++i)
            {
                if (this[i].Picture.Step())
                {
                    Result = true;
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the picture of the first item whose Name equals Name, or null if none does.
        /// </summary>
        public THTMLPicture FindPicture(String Name)
        {
            // Scans in index order, so with duplicate names the lowest index wins. String ==
            // compares ordinally and is case-sensitive; a null Name matches an item whose name is
            // null.
            for (int i = 0; i < this.Count; ++i)
            {
                if (this[i].Name == Name)
                {
                    return this[i].Picture;
                }
            }
            return null;
        }

        /// <summary>
        /// IndexerName("Items") names the indexer Items for other .NET languages; it is hidden from
        /// the property browser and casts items as GetItem does.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public TPictureItem this[int Index] { get { return GetItem(Index); } set { SetItem(Index, value); } }
    }

}
