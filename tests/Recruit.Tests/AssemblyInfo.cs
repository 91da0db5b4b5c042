using Xunit;

// The server tests share one database and one of them empties the postings: run them in turn.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
