using Xunit;

// 各测试共用程序的静态状态和同一个显示，依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]
