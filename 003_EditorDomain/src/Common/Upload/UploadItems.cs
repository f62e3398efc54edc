namespace Editor.Domain.Common.Upload
{
    /// <summary>上传检查项</summary>
    public class UploadCheckItem
    {
    }

    /// <summary>上传检查错误项</summary>
    public class UploadCheckErrorItem
    {
    }

    /// <summary>上传执行错误项</summary>
    public class UploadWorkErrorItem
    {
    }
}
