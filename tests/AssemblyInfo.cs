// The engine stand-in's clock, mouse and screen are shared by every test, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
