using Xunit;

// The game keeps its state in statics (UserDataSet.Save, the scene, the frame clock), as Unity does:
// the tests run one at a time, each from a fresh start (FreshStart, the base of every test class).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
