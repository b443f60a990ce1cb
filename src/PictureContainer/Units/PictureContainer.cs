/*
 * Holds start-up state for the picture container unit: four version byte constants, a static
 * constructor, and a nested class of type fields. The static constructor forces the class
 * constructor of each listed Borland unit to run before it calls this unit's own initialization
 * hook. None of this code handles pictures itself; it fixes the order in which things are set up.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
namespace PictureContainer.Units
{
    public sealed class PictureContainer
    {
        /// <summary>
        /// Major, minor, release and build parts of the version. Because these are const, the
        /// compiler copies their values into any code that uses them, so that code must be rebuilt
        /// after a change.
        /// </summary>
        public const byte MAJ_VER = 1;
        public const byte MIN_VER = 0;
        public const byte REL_VER = 0;
        public const byte BLD_VER = 0;

        /// <summary>
        /// Runs once, before the type is first used. RunClassConstructor runs a type's static
        /// constructor unless it has already run, so the units start in the listed order, System
        /// first, and UnitInitialization comes last.
        /// </summary>
        static PictureContainer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComObj).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
            UnitInitialization();
        }

        /// <summary>
        /// Public, so it can also be called directly; its body is empty, so a call has no effect.
        /// </summary>
        public static void UnitInitialization()
        {
        }

        /// <summary>
        /// Holds one private static field for each of thirteen types, each field named the same as
        /// its type, so this class refers to all of them.
        /// </summary>
        private static class TypeReferences
        {
            private static TPicturePosition TPicturePosition;
            private static IPicture IPicture;
            private static TInternetContent TInternetContent;
            private static TDownloadErrorEvent TDownloadErrorEvent;
            private static TDownloadCompleteEvent TDownloadCompleteEvent;
            private static TDownloadCancelEvent TDownloadCancelEvent;
            private static TDownloadProgressEvent TDownloadProgressEvent;
            private static TDownLoadThread TDownLoadThread;
            private static THTMLPicture THTMLPicture;
            private static THTMLPictureCache THTMLPictureCache;
            private static THTMLImage THTMLImage;
            private static TPictureItem TPictureItem;
            private static TPictureCollection TPictureCollection;
        }
    }
}
