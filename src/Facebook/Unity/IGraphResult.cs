using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook;

namespace Facebook.Unity
{
    /// <summary>
    /// Graph result.
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets a list of objects from the result.
        /// </summary>
        /// <value>The result list.</value>
        IList<object> ResultList { get; }

        /// <summary>
        /// Gets a texture from the result.
        /// </summary>
        /// <value>The texture.</value>
        Texture2D Texture { get; }
    }
}
