// Stand-in for WPF's PresentationCore on Mono: the version code built against WPF asks for.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]
