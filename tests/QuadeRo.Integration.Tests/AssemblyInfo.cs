using Xunit;

// The library keeps static state (the shared HttpClient, Logging.LoggingLevel, the config file).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
