/*
 * Builds a fixed list of three output stream presets, 1024x576 at 1250 kbps, 1280x720 at 2500 kbps
 * and 1920x1080 at 4500 kbps, each marked allowed.
 */
using FFMpeg.Output;
using System.Collections.Generic;

namespace FFMpeg.Helper
{
  public static  class Default
  {
      private static List<FFMpeg.Output.Stream> GetDefinitions() {

            List<Stream> defs = new List<Stream>();
            // The single variable gets a new Stream before each preset, so each list entry is a
            // separate object.
            Stream def;

            def = new Stream();
            def.Width = 1024;
            def.Height = 576;
            def.VideoBitrateKbps = 1250;
            def.Allowed = true;
            defs.Add(def);

            def = new Stream();
            def.Width = 1280;
            def.Height = 720;
            def.VideoBitrateKbps = 2500;
            def.Allowed = true;
            defs.Add(def);

            def = new Stream();
            def.Width = 1920;
            def.Height = 1080;
            def.VideoBitrateKbps = 4500;
            def.Allowed = true;
            defs.Add(def);

            return defs;
      }
    }
}
