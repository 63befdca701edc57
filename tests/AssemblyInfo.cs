using Xunit;

// AdrIni・AdrDb は静的な状態を持つため、テストは順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]
