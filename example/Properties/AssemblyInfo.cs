using DevExpress.Xpf.DemoBase;

[assembly: ProductName("Example")]
