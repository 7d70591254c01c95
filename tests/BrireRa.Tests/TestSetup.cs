using Xunit;

// WinForms 与静态缓存(Cache、DbCfgHelper)为全部测试共用：测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]
