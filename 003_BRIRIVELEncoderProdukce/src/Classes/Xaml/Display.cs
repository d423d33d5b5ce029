/*
 * Drives vMix through its web API: each method builds a query URL on
 * Program.VmixSettings.GetApiUrl() and sends it with Dal.MakeCall. The loaders read the input list
 * with Dal.ReadApi into the shared Program.VmixApi, remove every input whose Value equals the
 * file's name, add the file, and read the list again to find the new input's Guid. That Guid is
 * what the text, image, colour, show, hide and render methods take, so a layer has to be loaded
 * before it can be filled or shown.
 */
using System;
using System.IO;
using System.Windows.Forms;

using BRIRIVEL.Encoder.Produkce.Classes.vMix;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml
{
    public class Display
    {
        /// <summary>
        /// The text is unescaped and then escaped again, so text that already holds escapes is not
        /// encoded twice: "2 %2B 2" becomes "2 + 2" and is sent as "2%20%2B%202". A null text is
        /// sent as an empty value. The field name goes into the URL unescaped. The method returns
        /// true whatever the call did.
        /// </summary>
        public static bool SetXamlText(Guid Overlay, string text, string fieldName)
        {
            //http://127.0.0.1:8088/API/?Function=SetText&Input=aac9429b-06a2-4f87-8d3d-29bad6d4015f&SelectedName=TextBlockName.Text&Value=Hello%20World%21
            string requestUrl = Program.VmixSettings.GetApiUrl() + "?Function=SetText&Input=" + Overlay.ToString() + "&SelectedName=" + fieldName + "&Value=" + Uri.EscapeDataString(Uri.UnescapeDataString(text ?? "")); // texty s & # + (některé už zakódované ručně, např. %2B)
            Dal.MakeCall(requestUrl);
            return true;
        }

        /// <summary>
        /// A null or empty name throws before any request is sent. Inputs are matched on
        /// FileInfo.Name, which is the file name without its folder. The path handed to vMix is
        /// xamlName appended directly to Application.StartupPath, so "C:\App" and
        /// "\Graphics\Goal.xaml" give "C:\App\Graphics\Goal.xaml".
        /// </summary>
        public static Guid LoadXaml(string xamlName)
        {
            if (string.IsNullOrEmpty(xamlName))
                throw new NotImplementedException("Nepodarilo se nacist grafickou vrstvu - nema konfigurovanou cestu");

            FileInfo fi = new FileInfo(xamlName);

            // A null result from ReadApi is reported as vMix not running.
            Program.VmixApi = Dal.ReadApi("LoadXaml: Kontroluji zda jiz nemam pripojenou sablonu abych ji odpojil)");
            if (Program.VmixApi == null)
                throw new NotImplementedException("Nepodarilo se nacist grafickou vrstvu - asi neni spusten vMix");

            // Every input with the same file name is removed, not only the first one, so only one
            // input for this template remains after the add.
            foreach (Input input in Program.VmixApi.Inputs)
            {
                if (input.Value == fi.Name)
                    RemoveXaml(input.Key);
            }

            string xamlFile = Application.StartupPath + xamlName;

            Dal.MakeCall(Program.VmixSettings.GetApiUrl() + "?Function=AddInput&Value=XAML|" + xamlFile);
            
            // A second read is needed because the AddInput call returns no Guid; the key can only
            // be found in the refreshed input list. If no input matches, the method throws.
            Program.VmixApi = Dal.ReadApi("LoadXaml: OVeruji ze sablona je nactena - potrebuji zjistit jeji Guid");

            foreach (Input input in Program.VmixApi.Inputs)
            {
                if (input.Value == fi.Name)
                    return input.Key;
            }

            throw new NotImplementedException("Nepodarilo se nacist vrstvu " + fi.Name);
        }

        /// <summary>
        /// This uses the same remove, add and re-read steps as LoadXaml. The video path is sent
        /// exactly as given, with no startup-path prefix.
        /// </summary>
        public static Guid LoadVideo(string videoFile)
        {
            FileInfo fi = new FileInfo(videoFile);

            Program.VmixApi = Dal.ReadApi();
            foreach (Input input in Program.VmixApi.Inputs)
            {
                if (input.Value == fi.Name)
                    RemoveXaml(input.Key);
            }

            // When vMix reports that the score graphic must be unloaded, it is removed before the
            // new input is added.
            if (Program.VmixApi.MustUnloadScore())
                Program.GraphicSettings.RemoveScore();

            Dal.MakeCall(Program.VmixSettings.GetApiUrl() + "?Function=AddInput&Value=Video|" + videoFile);

            Program.VmixApi = Dal.ReadApi();

            foreach (Input input in Program.VmixApi.Inputs)
            {
                if (input.Value == fi.Name)
                    return input.Key;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Mirrors LoadVideo, but adds the file as an Image input.
        /// </summary>
        public static Guid LoadImage(string imageFile)
        {
            FileInfo fi = new FileInfo(imageFile);

            Program.VmixApi = Dal.ReadApi();
            foreach (Input input in Program.VmixApi.Inputs)
            {
                if (input.Value == fi.Name)
                    RemoveXaml(input.Key);
            }
            if (Program.VmixApi.MustUnloadScore())
                Program.GraphicSettings.RemoveScore();

            Dal.MakeCall(Program.VmixSettings.GetApiUrl() + "?Function=AddInput&Value=Image|" + imageFile);

            Program.VmixApi = Dal.ReadApi();

            foreach (Input input in Program.VmixApi.Inputs)
            {
                if (input.Value == fi.Name)
                    return input.Key;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// The overlay number becomes part of the function name: 3 gives OverlayInput3In and 1
        /// gives OverlayInput1In.
        /// </summary>
        public static bool ShowXaml(Guid Overlay, int overlayNumber)
        {
            //http://127.0.0.1:8088/API/?Function=OverlayInput1In&Input=08b4f9fc-2a29-4520-a15c-3803b32eca38
            string requestUrl = Program.VmixSettings.GetApiUrl() + "?Function=OverlayInput" + overlayNumber + "In&Input=" + Overlay.ToString();
            Dal.MakeCall(requestUrl);
            return true;
        }

        /// <summary>
        /// This is the Out counterpart of ShowXaml for the same channel number.
        /// </summary>
        public static bool HideXaml(Guid Overlay, int overlayNumber)
        {
            //http://127.0.0.1:8088/API/?Function=OverlayInput1Out&Input=08b4f9fc-2a29-4520-a15c-3803b32eca38
            string requestUrl = Program.VmixSettings.GetApiUrl() + "?Function=OverlayInput" + overlayNumber + "Out&Input=" + Overlay.ToString();
            Dal.MakeCall(requestUrl);
            return true;
        }

        /// <summary>
        /// The loaders also call this to drop an earlier copy of a file before adding it again.
        /// </summary>
        public static bool RemoveXaml(Guid Overlay)
        {
            //http://127.0.0.1:8088/API/?Function=RemoveInput&Input=08b4f9fc-2a29-4520-a15c-3803b32eca38
            string requestUrl = Program.VmixSettings.GetApiUrl() + "?Function=RemoveInput&Input=" + Overlay.ToString();
            Dal.MakeCall(requestUrl);
            return true;
        }

        /// <summary>
        /// A null or empty path is replaced with Graphics\Empty.png under the startup folder. The
        /// path is escaped only once, without the unescape step used for text, so a literal "%" in
        /// a path is sent as "%25".
        /// </summary>
        public static void SetXamlImage(Guid Overlay, string picturePathFull, string xamlPictureName)
        {
            if (string.IsNullOrEmpty(picturePathFull))
                picturePathFull = Application.StartupPath + @"\Graphics\Empty.png";

            //http://127.0.0.1:8088/API/?Function=SetImage&Input=aac9429b-06a2-4f87-8d3d-9bad6d401f5&SelectedName=Image.Source&Value=C:\Images\home-logo.png
            string requestUrl = Program.VmixSettings.GetApiUrl() + "?Function=SetImage&Input=" + Overlay.ToString() + "&SelectedName=" + xamlPictureName + "&Value=" + Uri.EscapeDataString(picturePathFull);
            Dal.MakeCall(requestUrl);
        }

        /// <summary>
        /// The input is identified only by its Guid; no check is made that the input is loaded.
        /// </summary>
        public static void PauseRender(Guid layer)
        {
            //http://127.0.0.1:8088/API/?Function=PauseRender&Input=08b4f9fc-2a29-4520-a15c-3803b32eca38
            string requestUrl = Program.VmixSettings.GetApiUrl() + "?Function=PauseRender&Input=" + layer.ToString();
            Dal.MakeCall(requestUrl);
        }

        public static void ResumeRender(Guid layer)
        {
            //http://127.0.0.1:8088/API/?Function=ResumeRender&Input=08b4f9fc-2a29-4520-a15c-3803b32eca38
            string requestUrl = Program.VmixSettings.GetApiUrl() + "?Function=ResumeRender&Input=" + layer.ToString();
            Dal.MakeCall(requestUrl);
        }

        /// <summary>
        /// The colour name goes through GetColor, so the value arrives already percent-encoded.
        /// </summary>
        public static bool SetXamlTextColor(Guid Overlay, string fieldName, string color)
        {
            //http://127.0.0.1:8088/API/?Function=SetTextColour&Input=aac9429b-06a2-4f87-8d3d-29bad6d4015f&SelectedName=MessageTitleText.Text&Value=%23ff0000
            string requestUrl = Program.VmixSettings.GetApiUrl() + "?Function=SetTextColour&Input=" + Overlay.ToString() + "&SelectedName=" + fieldName + "&Value=" + GetColor(color);
            Dal.MakeCall(requestUrl);
            return true;
        }

        /// <summary>
        /// The values are returned with "#" already encoded as %23, so callers can append them to a
        /// URL unchanged. Matching is case-sensitive, and any unknown name falls back to white,
        /// including null and "Red".
        /// </summary>
        public static string GetColor(string color)
        {
            switch (color)
            {
                case "white":
                    return "%23ffffff";
                case "blue":
                    return "%232E3A88";
                case "red":
                    return "%23ff0000";
                case "black":
                    return "%23000000";
                case "yellow":
                    return "%23ffff00";
            }
            return "%23ffffff";
        }
    }
}
