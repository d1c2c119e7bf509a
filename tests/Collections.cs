using Xunit;

// WinForms and GDI+ under Mono want one thread, and the units keep global state (the parser's
// variable lists, resource look-ups): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
