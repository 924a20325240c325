/*
 * A temporary copy of the sample forest's LDIF files, which the directory stand-in reads (TLL_DIRECTORY_PATH) while
 * it lives, so that what a test changes in the directory is thrown away with it.
 */
using System;
using System.IO;

namespace TrueLastLogon.Tests
{
  internal sealed class SampleForest : IDisposable
  {
    public string Folder { get; } = Path.Combine(Path.GetTempPath(), "directory-" + Guid.NewGuid());

    public SampleForest()
    {
      Directory.CreateDirectory(Folder);
      foreach (var file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(SampleForest).Assembly.Location), "directory"), "*.ldif"))
        File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
      Environment.SetEnvironmentVariable("TLL_DIRECTORY_PATH", Folder);
    }

    public void Dispose()
    {
      Environment.SetEnvironmentVariable("TLL_DIRECTORY_PATH", null);
      Directory.Delete(Folder, true);
    }
  }
}
