using System.Collections;

namespace Oaip.Picture {
    /// <summary> Image cenrtal class. </summary>
    public class OpenGlTextureID {
        // Handle ImageCaches OpenGL IDs here
        // An OpenGL ID could be thought as an address to a bitmap that is stored in openGL's memory.

        // An OpenGL-Texture ID to bind the image to:
        private static int ids = 1;
        private static ArrayList freeIDs = new ArrayList();

        /// <summary> gets a not yet used OpenGl-Texture-ID </summary>
        public static int NextID() {
            Log.Trace();
            int id;
            // Freed IDs are used again first, oldest first, before any new number is handed out.
            if (freeIDs.Count == 0) {
                id = ids;
                Log.Debug("Create new OpenGl Texture ID: {0}", ids);
                // New IDs start at 1, so 0 is never given out.
                ids++;
            } else {
                id = (int) freeIDs[0];
                freeIDs.RemoveAt(0);
            }
            return id;
        }

        /// <summary> frees an OpenGl-Texture-ID </summary>
        /// <param name="id"> the ID to free </param>
        public static void FreeID(int id) {
            Log.Trace(id);
            freeIDs.Add(id);
        }
    }
}
