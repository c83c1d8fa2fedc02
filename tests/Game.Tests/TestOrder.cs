using Xunit;

// The game keeps its state in statics (UserDataSet.Save, the scene, the frame clock), as Unity does:
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
