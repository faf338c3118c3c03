// The programs keep their state in process-wide singletons (VarDataLayer, LoginEmployee,
// LoginSystem, ...), which every test of a program's start sets: such tests cannot run side by side.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
