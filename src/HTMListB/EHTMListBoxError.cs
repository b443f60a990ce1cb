/*
 * Defines an Exception subclass that also carries Delphi-style class and object members. Each
 * static class function takes the metaclass value Self in place of Delphi's implicit class
 * reference and forwards it, with its other arguments, to ExceptionHelper or TObjectHelper. The
 * instance methods forward this in the same way. A static constructor makes sure the HTMListB
 * unit's class constructor has run before the type is first used.
 */
namespace HTMListB
{
   using System;
   using System.Runtime.InteropServices;
   using Borland.Vcl;
   using Borland.Delphi;
   [TUnitName("HTMListB")]
   public partial class EHTMListBoxError : Exception
   {
       /// <summary>
       /// The three Create functions return an Exception built by ExceptionHelper for the class
       /// that Self stands for, not through the C# constructors below. CreateFmt formats Msg with
       /// Args, and the Help variants also record AHelpContext.
       /// </summary>
       [TMethod(MethodKind.mkClassFunction)]
       public static Exception CreateFmt(MetaEHTMListBoxError Self, [In] string Msg, [In] params object[] Args)
       {
           return ExceptionHelper.CreateFmt(Self, Msg, Args);
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static Exception CreateHelp(MetaEHTMListBoxError Self, [In] string Msg, int AHelpContext)
       {
           return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static Exception CreateFmtHelp(MetaEHTMListBoxError Self, [In] string Msg, [In] object[] Args, int AHelpContext)
       {
           return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
       }

       /// <summary>
       /// HResult is a method here rather than a property, so callers need parentheses. The value
       /// comes from ExceptionHelper for this instance.
       /// </summary>
       public int HResult()
       {
           return ExceptionHelper.HResult(this);
       }

       public void Free()
       {
           TObjectHelper.Free(this);
       }

       [return: TAliasType(typeof(TClass))]
       public TClass ClassType()
       {
           return TObjectHelper.ClassType(this);
       }

       /// <summary>
       /// From here on the class functions take Self and not an instance, so they can answer for
       /// the class before any exception object exists.
       /// </summary>
       [TMethod(MethodKind.mkClassFunction)]
       public static string ClassName(MetaEHTMListBoxError Self)
       {
           return TObjectHelper.ClassName(Self);
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static bool ClassNameIs(MetaEHTMListBoxError Self, [In] string Name)
       {
           return TObjectHelper.ClassNameIs(Self, Name);
       }

       [TMethod(MethodKind.mkClassFunction)]
       [return: TAliasType(typeof(TClass))]
       public static TClass ClassParent(MetaEHTMListBoxError Self)
       {
           return TObjectHelper.ClassParent(Self);
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static Type ClassInfo(MetaEHTMListBoxError Self)
       {
           return TObjectHelper.ClassInfo(Self);
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static bool InheritsFrom(MetaEHTMListBoxError Self, TClass AClass)
       {
           return TObjectHelper.InheritsFrom(Self, AClass);
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static System.Reflection.MemberInfo MethodAddress(MetaEHTMListBoxError Self, [In] string AName)
       {
           return TObjectHelper.MethodAddress(Self, AName);
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static string MethodName(MetaEHTMListBoxError Self, System.Reflection.MemberInfo ACode)
       {
           return TObjectHelper.MethodName(Self, ACode);
       }

       public object FieldAddress([In] string AName)
       {
           return TObjectHelper.FieldAddress(this, AName);
       }

       public void Dispatch(ref object Message)
       {
           TObjectHelper.Dispatch(this, ref Message);
       }

       /// <summary>
       /// Runs the HTMListB unit's class constructor first, so unit-level setup is done before any
       /// member here is used. RunClassConstructor does nothing if that constructor has already
       /// run.
       /// </summary>
       static EHTMListBoxError()
       {
           System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.HTMListB).TypeHandle);
       }

       /// <summary>
       /// These constructors mirror System.Exception's and pass the message and inner exception
       /// straight through.
       /// </summary>
       public EHTMListBoxError()
               : base ()
       {
       }

       public EHTMListBoxError(string message) : 
               base (message)
       {
       }

       public EHTMListBoxError(string message, Exception innerException) : 
               base (message, innerException)
       {
       }
   }
}
