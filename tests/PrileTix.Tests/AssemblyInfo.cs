// The tests share one user interface thread and the program's settings, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
