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
       /// Self is the metaclass to instantiate, so a descendant class passed here gets created
       /// instead of this type.
       /// </summary>
       [TMethod(MethodKind.mkClassFunction)]
       public static Exception CreateFmt(MetaEHTMListBoxError Self, [In] string Msg, [In] params object[] Args)
       {
           // Msg is a format string filled from Args.
           return ExceptionHelper.CreateFmt(Self, Msg, Args);
       }

       /// <summary>
       /// AHelpContext is the help topic stored with the new exception.
       /// </summary>
       [TMethod(MethodKind.mkClassFunction)]
       public static Exception CreateHelp(MetaEHTMListBoxError Self, [In] string Msg, int AHelpContext)
       {
           Exception Result = default(Exception);
           Result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
           return Result;
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static Exception CreateFmtHelp(MetaEHTMListBoxError Self, [In] string Msg, [In] object[] Args, int AHelpContext)
       {
           Exception Result = default(Exception);
           Result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
           return Result;
       }

       /// <summary>
       /// This method hides the inherited HResult property name on purpose of Delphi call syntax,
       /// and returns the code read through ExceptionHelper.
       /// </summary>
       public int HResult()
       {
           int Result = default(int);
           Result = ExceptionHelper.HResult(this);
           return Result;
       }

       /// <summary>
       /// Calls the RTL Free helper for this object instead of leaving it to garbage collection
       /// alone.
       /// </summary>
       public void Free()
       {
           TObjectHelper.Free(this);
       }

       [return: TAliasType(typeof(TClass))]
       public TClass ClassType()
       {
           TClass Result = default(TClass);
           Result = TObjectHelper.ClassType(this);
           return Result;
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static string ClassName(MetaEHTMListBoxError Self)
       {
           string Result = default(string);
           Result = TObjectHelper.ClassName(Self);
           return Result;
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static bool ClassNameIs(MetaEHTMListBoxError Self, [In] string Name)
       {
           bool Result = default(bool);
           Result = TObjectHelper.ClassNameIs(Self, Name);
           return Result;
       }

       [TMethod(MethodKind.mkClassFunction)]
       [return: TAliasType(typeof(TClass))]
       public static TClass ClassParent(MetaEHTMListBoxError Self)
       {
           TClass Result = default(TClass);
           Result = TObjectHelper.ClassParent(Self);
           return Result;
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static Type ClassInfo(MetaEHTMListBoxError Self)
       {
           Type Result = default(Type);
           Result = TObjectHelper.ClassInfo(Self);
           return Result;
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static bool InheritsFrom(MetaEHTMListBoxError Self, TClass AClass)
       {
           bool Result = default(bool);
           Result = TObjectHelper.InheritsFrom(Self, AClass);
           return Result;
       }

       /// <summary>
       /// Looks up a published method by name on the metaclass; the result is reflection metadata,
       /// not a raw code address.
       /// </summary>
       [TMethod(MethodKind.mkClassFunction)]
       public static System.Reflection.MemberInfo MethodAddress(MetaEHTMListBoxError Self, [In] string AName)
       {
           System.Reflection.MemberInfo Result = default(System.Reflection.MemberInfo);
           Result = TObjectHelper.MethodAddress(Self, AName);
           return Result;
       }

       [TMethod(MethodKind.mkClassFunction)]
       public static string MethodName(MetaEHTMListBoxError Self, System.Reflection.MemberInfo ACode)
       {
           string Result = default(string);
           Result = TObjectHelper.MethodName(Self, ACode);
           return Result;
       }

       public object FieldAddress([In] string AName)
       {
           object Result = default(object);
           Result = TObjectHelper.FieldAddress(this, AName);
           return Result;
       }

       /// <summary>
       /// Passes Message to the helper's message-handler dispatch for this object; Message is by
       /// ref so a handler can replace it.
       /// </summary>
       public void Dispatch(ref object Message)
       {
           TObjectHelper.Dispatch(this, ref Message);
       }

       /// <summary>
       /// Forces the unit's class constructor so its initialization runs before this exception is
       /// first used.
       /// </summary>
       static EHTMListBoxError()
       {
           System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.HTMListB).TypeHandle);
       }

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
