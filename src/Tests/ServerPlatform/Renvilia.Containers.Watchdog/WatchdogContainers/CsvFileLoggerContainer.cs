namespace Renvilia.Containers.Watchdog.Logging
{
	public sealed class CsvFileLoggerContainer<T>
	{
	}
}
