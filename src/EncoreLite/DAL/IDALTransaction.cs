using System;

namespace EncoreLite.DAL
{
    /// <summary>
    /// A unit of data access work.
    /// </summary>
    public interface IDALTransaction : IDisposable
    {
    }
}
