// The example plays a VCL application's part; its program comes with the runtime (issue 3).
static class Program
{
	static int Main()
	{
		System.Console.Error.WriteLine("The example needs the runtime stand-in (issue 3).");
		return 1;
	}
}
