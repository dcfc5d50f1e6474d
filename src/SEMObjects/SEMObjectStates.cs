namespace GarveRel.SEMObjects
{
    using System;

    /// <summary>
    /// Bit flags stored in a long (the store's LocalState columns are INTEGER). Every flag has its own bit, so the
    /// combinations fit. Descendent bits mark problems below the object and are separate from its own bits.
    /// </summary>
    [Flags]
    public enum SEMObjectStates : long
    {
        /// <summary>
        /// 普通状态
        /// </summary>
        Normal = 0x00,
        /// <summary>
        /// 自身错误
        /// </summary>
        Error = 0x01,
        /// <summary>
        /// Lock state flag.
        /// </summary>
        Locked = 0x02,
        /// <summary>
        /// 自身警告
        /// </summary>
        ValidationWarning = 0x04,
        /// <summary>
        /// 自身校验错误
        /// </summary>
        ValidationError = 0x08,
        /// <summary>
        /// 自身下载错误
        /// </summary>
        DownloadError = 0x10,
        /// <summary>
        /// 自身上传错误
        /// </summary>
        UploadError = 0x20,
        /// <summary>
        /// 下级对象有错误
        /// </summary>
        DescendentError = 0x40,
        /// <summary>
        /// 下级对象有警告
        /// </summary>
        DescendentWarning = 0x80,
        /// <summary>
        /// 下级对象有下载错误
        /// </summary>
        DescendentDownloadError = 0x100,
        /// <summary>
        /// 下级对象有上传错误
        /// </summary>
        DescendentUploadError = 0x200,
        /// <summary>
        /// 操作无效
        /// </summary>
        InvalidOperationError = 0x400,
        /// <summary>
        /// 名称为空
        /// </summary>
        NameIsEmpty = 0x800,
        /// <summary>
        /// 创意域名重复，不能添加
        /// </summary>
        CanNotAddCreativeDuplicateDomain = 0x1000,
        /// <summary>
        /// 语法校验错误: the own validation error flag under the name the validation code uses.
        /// </summary>
        SyntaxValidationFail = ValidationError,
        /// <summary>
        /// 语法校验警告: the own warning flag under the name the validation code uses.
        /// </summary>
        SyntaxWarning = ValidationWarning,
        /// <summary>
        /// Created locally and not yet stored (free bit 0x2000).
        /// </summary>
        New = 0x2000,
        LocalNew = New,
        /// <summary>
        /// The last upload of the object went through (free bit 0x4000).
        /// </summary>
        UploadedSuccessfully = 0x4000,
        /// <summary>
        /// Added locally, not yet saved.
        /// </summary>
        ADDED = 0x8000,
        /// <summary>
        /// Added, saved (on a parent: a child below it was added).
        /// </summary>
        SAVEADDED = 0x10000,
        /// <summary>
        /// Deleted locally, not yet saved.
        /// </summary>
        DELETED = 0x20000,
        /// <summary>
        /// Deleted, saved (on a parent: a child below it was deleted).
        /// </summary>
        SAVEDELETED = 0x40000,
        /// <summary>
        /// Published, not yet saved.
        /// </summary>
        PUBLISHED = 0x80000,
        /// <summary>
        /// Published, saved (on a parent: a child below it was published).
        /// </summary>
        SAVEPUBLISHED = 0x100000,
        /// <summary>
        /// Changed locally, not yet saved.
        /// </summary>
        UPDATED = 0x200000,
        /// <summary>
        /// Changed, saved (on a parent: a child below it was changed).
        /// </summary>
        SAVEUPDATED = 0x400000,
        /// <summary>
        /// Checked in the object tree.
        /// </summary>
        UIChecked = 0x800000,
        /// <summary>
        /// Unchecked in the object tree.
        /// </summary>
        UIUnChecked = 0x1000000,
        /// <summary>
        /// Some child below the object is checked in the object tree.
        /// </summary>
        UIChildrenChecked = 0x2000000,
        /// <summary>
        /// Some child below the object is unchecked in the object tree.
        /// </summary>
        UIChildrenUnChecked = 0x4000000,
        /// <summary>
        /// Checked in the multi-select tree.
        /// </summary>
        UIMSChecked = 0x8000000,
        /// <summary>
        /// Unchecked in the multi-select tree.
        /// </summary>
        UIMSUnChecked = 0x10000000,
        /// <summary>
        /// Some child below the object is checked in the multi-select tree.
        /// </summary>
        UIMSChildrenChecked = 0x20000000,
        /// <summary>
        /// Some child below the object is unchecked in the multi-select tree.
        /// </summary>
        UIMSChildrenUnChecked = 0x40000000,
        /// <summary>
        /// Not uploaded yet: waits for an upload.
        /// </summary>
        UnchangedUpload = 0x80000000L,
        /// <summary>
        /// Changed again while an upload of it was running.
        /// </summary>
        DirtyWhenUpload = 0x100000000L,
        /// <summary>
        /// The object's name (a word's text) was changed locally, not yet uploaded.
        /// </summary>
        Renamed = 0x200000000L,
        /// <summary>
        /// The object's children are loaded in the tree that shows it.
        /// </summary>
        LevelLoaded = 0x400000000L,
        // Names the object-management code gives the flags above.
        None = Normal,
        IDLE = Normal,
        InvalidateNone = Normal,
        ReadOnly = Locked,
        AUDITERROR = ValidationError,
        Download = DownloadError,
        DownloadFailed = DownloadError,
        InvalidateDownload = DownloadError,
        Upload = UploadError,
        InvalidateUpload = UploadError,
        // Names the editors' grids, trees and dashboard give the flags above.
        DownloadFailure = DownloadError,
        UploadFailure = UploadError,
        ValidationFailure = ValidationError,
        ImeError = ValidationError,
        ReserveError = Error,
        WebError = Error,
        OperationFailure = Error,
        ValidationUnpassed = ValidationWarning,
        ImeWarning = ValidationWarning,
        Modified = UPDATED,
        Delete = DELETED,
        /// <summary>
        /// Loading the object's data: it is locked meanwhile.
        /// </summary>
        DataLoadingState = Locked,
        // The Beidou tree's names: Account* are the object's own flags, Campaign* the flags of
        // the objects below it.
        AccountError = Error,
        AccountWarning = ValidationWarning,
        AccountDownloadError = DownloadError,
        AccountUploadError = UploadError,
        CampaignError = DescendentError,
        CampaignWarning = DescendentWarning,
        CampaignDownloadError = DescendentDownloadError,
        CampaignUploadError = DescendentUploadError
    }
}
