/*
 * Generates the web contents for a workspace under a base directory: a project-level scan list, a
 * shared picture and barcode table, table.xml, and then, for each application folder, a scan list,
 * page files, screen.tbl, folder.js, a favicon and a browser-not-supported page. Build passes one
 * error list through every step and returns it as an array, so a driver or device that cannot be
 * registered is reported as text rather than thrown, while file system exceptions outside the
 * pictbl.css block still propagate. Read and write addresses are numbered per page in scan-list
 * order. Those numbers are written back onto the address objects as ReadIndex, WriteIndex and
 * InterlockIndex before WebPage emits the pages from the dictionaries built in the same pass.
 * OutPictureTable must run before the folder loop, because each folder copies the shared Table
 * directory it fills. PreviewBuild repeats the table and folder.js steps for the folder of one
 * screen and returns the relative URL of that screen's page.
 */
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPUtil;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.ScanList;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace belnofen.rgp30.designer.Web
{
    /// <summary>
    /// Static helpers with no fields except a size limit, so separate calls share only what the
    /// workspace objects and Expression hold.
    /// </summary>
    public static class WebContents
    {
        /// <summary>
        /// Byte limit checked against the recursive size of baseDir at the end of Build; exceeding
        /// it adds an error, but every file already written stays on disk.
        /// </summary>
        private const long MAX_CONTENTS_SIZE = 2000000000;

        /// <summary>
        /// Returns every error message gathered during the build, or an empty array when none
        /// occurred; the caller decides whether a non-empty result means failure.
        /// </summary>
        public static string[] Build(string baseDir, RGPWorkspace ws)
        {
            // 式オブジェクトの生成カウンタを初期化
            Expression.ResetCntObj();

            // Passed by ref to OutProject and OutPictureTable and appended to directly in the
            // folder loop, so messages keep the order in which the steps ran.
            var errors = new List<string>();

            // OutProject and OutPictureTable create their own subdirectories, but they need
            // baseDir itself to exist first.
            if (!Directory.Exists(baseDir))
            {
                Directory.CreateDirectory(baseDir);
            }
            //プロジェクト（アプリケーションフォルダではない）に対する処理
            OutProject(baseDir, ws, ref errors);

            // 画像・テキストテーブルの出力
            OutPictureTable(baseDir, ws, ref errors);

            // テキストリストの出力
            OutTableInfo(baseDir, ws);
            // Each application folder gets a subdirectory named by the folder's ToString value,
            // and all of its outputs go there.
            foreach (RGPFolder folder in ws.Project.Applications.Folders)
            {
                string subdir = folder.ToString();
                string path = Path.Combine(baseDir, subdir);
                var gpx = new WebGpX(path, baseDir);
                // pictbl.css and the pages point to the tables inside the folder (../Table/).
                CopyDirectory(Path.Combine(baseDir, "Table"), Path.Combine(path, "Table"));

                // Keyed by the 1-based page number (pageNo + 1), so it matches the page counter
                // that starts at 1 in the output loop further down, while wordsDic and pDic are
                // keyed by the 0-based pageNo.
                SortedList<int, List<SlvaveDevPair>> interlocks = new SortedList<int, List<SlvaveDevPair>>();
                interlocks.Clear();

                // w_scanlist.tbl出力
                CScanList scanlist;
                // For every model except RGP30_N, the folder's HTTP protocol is passed as a fifth
                // constructor argument; RGP30_N uses the four-argument form.
                if (RGPWorkspace.GetContext().Project.Model != ModelEnum.RGP30_N)
                {
                    scanlist = new CScanList(
                        folder.Index, folder.Screens.Children.Count, folder.RequireLevel, folder.IntervalDevice, folder.HTTPProto.ToString());
                }
                else
                {
                    scanlist = new CScanList(
                        folder.Index, folder.Screens.Children.Count, folder.RequireLevel, folder.IntervalDevice);
                }

                //script requires below processing.
                //1) convert symbol offset variable name to "e_" + Expression.CntObjStr
                var folderAddresses = folder.GetReadAddresses();
                // The folder's symbol-expression addresses are renamed once here, and this same
                // list is registered again for every screen below, so they keep one name across
                // all pages of the folder.
                foreach (var address in folderAddresses)
                {
                    if (address.IsSymbol && address.IsExpression)
                    {
                        address.VariableName = "e_" + Expression.CntObjStr;
                    }
                }

                //registration procedures must be folder-wide unity.
                foreach (RGPDevice dev in ws.Project.Devices.Children.Values)
                {
                    // Devices with a driver code of 0 or 1 are skipped; a failed SetSlaveType is
                    // recorded with the code in hex, for example 26 is shown as 1A.
                    if (dev.Driver.DriverCode > 1 && !scanlist.SetSlaveType(dev.DriverNo, dev.Driver.DriverCode))
                    {
                        errors.Add(string.Format("Can not regist driver: Slave={0}, Code={1:X}", dev.DriverNo, dev.Driver.DriverCode));
                    }
                }

                // 各画面の固定部品
                int pageNo = 0;
                // Per page, maps each expression's variable name to its expression text; WebPage
                // receives the whole map together with the page number.
                var pDic = new SortedList<int, SortedList<string, string>>();
                var wordsDic = new SortedList<int, SortedList<int, string>>(); // <ページ, <Index, 変数名>>

                foreach (RGPScreen screen in folder.Screens.Children.Values)
                {
                    // pDic(式の処理を行う必要のある変数名の一覧/ScriptObjectData用),wordsDic(値を返す変数名の一覧)の作成
                    var pDicScreen = new SortedList<string, string>();//WebPage生成時の引数にしか利用していないのでメンバ変数化不可
                    var wordsDicScreen = new SortedList<int, string>();
                    var interlockSub = new List<SlvaveDevPair>();

                    // Both counters restart on each screen, so scan indices are per page: the
                    // folder's addresses take 0, 1, … again on every page, and the screen's and
                    // parts' addresses continue from there.
                    int registedIndex = 0;   //scan-list index
                    int registedWriteIndex = 0;

                    var addresses = folderAddresses;
                    // Folder-level read addresses are registered into every page's scan list
                    // rather than once per folder, which is why they appear in each page's
                    // dictionaries.
                    foreach (var address in addresses)	//folder属性を親（フォルダー単位）
                    {
                        if (address.IsSymbol && address.IsExpression)
                        {
                            // An expression address is split into its device parts; each part gets
                            // its own scan index and an entry in wordsDicScreen, for example two
                            // parts with registedIndex at 3 take 3 and 4, and the next plain
                            // address gets 5.
                            var addrs = DevicesSplitter.Split(address);
                            foreach (var addr in addrs)
                            {
                                addr.Device.No = registedIndex++;
                                addr.ReadIndex = addr.Device.No;
                                // A failed registration still uses up its index, so the numbers of
                                // later addresses on the page do not move when one device is
                                // rejected.
                                if (!scanlist.RegisterDevice(pageNo, addr.ConnectDeviceNo, Mode.Input, addr.Device))
                                {
                                    string infoString = $"Can not regist device: Page={pageNo}, No={addr.Device.No}, DeviceCode={addr.Device.DeviceCode:X}, DeviceAddress={addr.Device.DeviceAddress}, BitPosition={addr.BitPosition}, Class={folder.GetType().Name}";
                                    errors.Add(infoString);
                                }
                                // Keys cannot collide here because registedIndex only increases
                                // within a page.
                                wordsDicScreen.Add(addr.ReadIndex, addr.VariableName);
                            }
                            // The parent expression address is itself not scanned; -2 keeps it
                            // apart from the scan indices, which start at 0, and its expression is
                            // looked up through pDicScreen instead.
                            address.ReadIndex = -2;
                            // SortedList.Add throws ArgumentException if two expression addresses
                            // on one page carry the same variable name.
                            pDicScreen.Add(address.VariableName, address.Expression);
                        }
                        else
                        {
                            address.Device.No = registedIndex++;
                            address.ReadIndex = address.Device.No;
                            if (!scanlist.RegisterDevice(pageNo, address.ConnectDeviceNo, Mode.Input, address.Device))
                            {
                                string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, address.Device.No, address.Device.DeviceCode, address.Device.DeviceAddress, address.BitPosition, folder.GetType().Name);
                                errors.Add(infoString);
                            }
                        }
                    }
                    // Folder write addresses are numbered from their own counter, separate from
                    // reads, and unlike screen and part writes they are not added to interlockSub.
                    var writeaQddresses = folder.GetWriteAddresses();
                    foreach (var address in writeaQddresses)  // folder属性を親（フォルダー単位）
                    {
                        address.Device.No = registedWriteIndex++;
                        address.WriteIndex = address.Device.No;
                        if (!scanlist.RegisterDevice(pageNo, address.ConnectDeviceNo, Mode.Output, address.Device))
                        {
                            string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, address.Device.No, address.Device.DeviceCode, address.Device.DeviceAddress, address.BitPosition, folder.GetType().Name);
                            errors.Add(infoString);
                        }
                    }
                    /////////////////////////////////////////
                    var sAddresses = screen.GetReadAddresses();
                    // Screen read addresses follow the folder's on the same page, so their indices
                    // continue where the folder's left off.
                    foreach (var address in sAddresses)
                    {
                        //Script variables initialize processing

                        if (address.IsSymbol && address.IsExpression)
                        {
                            // The rename happens inside the per-screen loop, so each screen's
                            // expression addresses are renamed when that screen is processed.
                            address.VariableName = "e_" + Expression.CntObjStr;
                        }
                        if (address.IsSymbol && address.IsExpression)
                        {
                            var addrs = DevicesSplitter.Split(address);
                            foreach (var addr in addrs)
                            {
                                addr.Device.No = registedIndex++;
                                addr.ReadIndex = addr.Device.No;
                                if (!scanlist.RegisterDevice(pageNo, addr.ConnectDeviceNo, Mode.Input, addr.Device))
                                {
                                    string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, addr.Device.No, addr.Device.DeviceCode, addr.Device.DeviceAddress, addr.BitPosition, screen.GetType().Name);
                                    errors.Add(infoString);
                                }
                                wordsDicScreen.Add(addr.ReadIndex, addr.VariableName);
                            }
                            address.ReadIndex = -2;
                            pDicScreen.Add(address.VariableName, address.Expression);
                        }
                        else
                        {
                            address.Device.No = registedIndex++;
                            address.ReadIndex = address.Device.No;

                            if (!scanlist.RegisterDevice(pageNo, address.ConnectDeviceNo, Mode.Input, address.Device))
                            {
                                string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, address.Device.No, address.Device.DeviceCode, address.Device.DeviceAddress, address.BitPosition, screen.GetType().Name);
                                errors.Add(infoString);
                            }
                        }
                    }
                    var wsAddresses = screen.GetWriteAddresses();
                    foreach (var address in wsAddresses)
                    {
                        // Screen-level writes never carry an interlock: the mode is cleared and
                        // the device number is set to -1 before registration.
                        address.Device.Interlockmode = InterlockMode.NONE;
                        address.Device.Interlockdevno = -1;

                        address.Device.No = registedWriteIndex++;
                        address.WriteIndex = address.Device.No;

                        if (!scanlist.RegisterDevice(pageNo, address.ConnectDeviceNo, Mode.Output, address.Device))
                        {
                            string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, address.Device.No, address.Device.DeviceCode, address.Device.DeviceAddress, address.BitPosition, screen.GetType().Name);
                            errors.Add(infoString);
                        }
                        else
                        {
                            // Only writes that registered successfully are paired with their write
                            // index and address text for the page's interlock list.
                            interlockSub.Add(new SlvaveDevPair(address.WriteIndex, address.ToString()));
                        }
                    }
                    // Parts are handled after the screen's own addresses, so their read and write
                    // indices are the highest on the page.
                    foreach (var parts in screen.GetPartsList(false))
                    {
                        var partsAddresses = parts.GetReadAddresses();
                        foreach (var address in partsAddresses)
                        {
                            if (address.IsSymbol && address.IsExpression)
                            {
                                address.VariableName = "e_" + Expression.CntObjStr;
                            }
                            if (address.IsSymbol && address.IsExpression)
                            {
                                var addrs = DevicesSplitter.Split(address);
                                foreach (var addr in addrs)
                                {
                                    addr.Device.No = registedIndex++;
                                    addr.ReadIndex = addr.Device.No;
                                    if (!scanlist.RegisterDevice(pageNo, addr.ConnectDeviceNo, Mode.Input, addr.Device))
                                    {
                                        string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, addr.Device.No, addr.Device.DeviceCode, addr.Device.DeviceAddress, addr.BitPosition, parts.GetType().Name);
                                        errors.Add(infoString);
                                    }
                                    wordsDicScreen.Add(addr.ReadIndex, addr.VariableName);
                                }
                                address.ReadIndex = -2;
                                pDicScreen.Add(address.VariableName, address.Expression);
                            }
                            else
                            {
                                address.Device.No = registedIndex++;
                                address.ReadIndex = address.Device.No;

                                if (!scanlist.RegisterDevice(pageNo, address.ConnectDeviceNo, Mode.Input, address.Device))
                                {
                                    string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, address.Device.No, address.Device.DeviceCode, address.Device.DeviceAddress, address.BitPosition, parts.GetType().Name);
                                    errors.Add(infoString);
                                }
                            }
                        }

                        //ウィンドウインターロック情報をスキャンリストに追加
                        var iAddr = parts.GetInterlockAddresse();
                        // The part's interlock device is registered as an input right after the
                        // part's read addresses, and its scan index is stored as InterlockIndex so
                        // the part's writes can refer to it.
                        if (iAddr != null)
                        {
                            iAddr.Device.No = registedIndex++;
                            iAddr.InterlockIndex = iAddr.Device.No;
                            if (!scanlist.RegisterDevice(pageNo, iAddr.ConnectDeviceNo, Mode.Input, iAddr.Device))
                            {
                                string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, iAddr.Device.No, iAddr.Device.DeviceCode, iAddr.Device.DeviceAddress, iAddr.BitPosition, parts.GetType().Name);
                                errors.Add(infoString);
                            }
                        }

                        var wAddresses = parts.GetWriteAddresses();
                        foreach (var address in wAddresses)
                        {
                            // With an interlock, each write of the part gets ON for a Hi condition
                            // and OFF otherwise, and it points at the interlock's scan index; for
                            // example, reads at 7 and 8 and a Hi interlock at 9 give writes mode
                            // ON with device number 9.
                            if (iAddr != null)
                            {
                                if (iAddr.InterlockCondition == InterlockCondition.Hi)
                                {
                                    address.Device.Interlockmode = InterlockMode.ON;
                                }
                                else
                                {
                                    address.Device.Interlockmode = InterlockMode.OFF;
                                }
                                address.Device.Interlockdevno = iAddr.InterlockIndex;
                            }
                            else
                            {
                                address.Device.Interlockmode = InterlockMode.NONE;
                                address.Device.Interlockdevno = -1;
                            }

                            address.Device.No = registedWriteIndex++;
                            address.WriteIndex = address.Device.No;
                            if (!scanlist.RegisterDevice(pageNo, address.ConnectDeviceNo, Mode.Output, address.Device))
                            {
                                string infoString = string.Format("Can not regist device: Page={0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", pageNo, address.Device.No, address.Device.DeviceCode, address.Device.DeviceAddress, address.BitPosition, parts.GetType().Name);
                                errors.Add(infoString);
                            }
                            else
                            {
                                interlockSub.Add(new SlvaveDevPair(address.WriteIndex, address.ToString()));
                            }
                        }
                    }
                    // Every screen adds exactly one entry to each of the three maps, so the output
                    // loop below finds a key for every page.
                    interlocks.Add(pageNo + 1, interlockSub);
                    wordsDic.Add(pageNo, wordsDicScreen);
                    pDic.Add(pageNo, pDicScreen);
                    pageNo++;
                }
                // The scan list is written only after every page of the folder has been
                // registered.
                if (!scanlist.Create(path))
                {
                    errors.Add(string.Format("Can not create scan list: {0}", path));
                }

                // 画像テーブルTBLファイル作成
                try
                {
                    // One rule per table image, for example number 3 named a.png gives [picno="3"]
                    // { background-image: url("../Table/images/a.png"); }; any exception is
                    // swallowed, which leaves the file absent or partial without adding an error.
                    var fpath = Path.Combine(path, "css\\pictbl.css");
                    if (File.Exists(fpath)) File.Delete(fpath);
                    using (var sw = new StreamWriter(fpath, false, Encoding.UTF8))
                    {
                        foreach (var gpxPic in ws.GetTableInfo().Images)
                        {
                            sw.WriteLine(string.Format("[picno=\"{0}\"] {{ background-image: url(\"../Table/images/{1}\"); }}", gpxPic.Number, gpxPic.Name));
                        }
                    }
                }
                catch
                {
                }

                // スクリーンテーブル作成用情報取得
                SortedList<int, string> pageTable = new SortedList<int, string>();
                // Starts at 1 to match the interlocks keys; it iterates the same screen collection
                // as the registration loop, so interlocks[page] is present for each screen.
                int page = 1;
                foreach (RGPScreen screen in folder.Screens.Children.Values)
                {
                    var interlockInfo = interlocks[page];
                    var page2 = new WebPage(gpx, folder, screen, page, pDic, wordsDic, new object[] { interlockInfo });
                    page2.Output();

                    // Pages of every screen type are written, but only Screen-type pages enter
                    // screen.tbl, keeping their page numbers; with Screen, another type, Screen
                    // the table lists page1_… and page3_….
                    if (screen.ScreenType == ScreenTypeEnum.Screen)
                    {
                        pageTable.Add(page, $"page{page}_{screen.UID}.html");
                    }
                    page++;
                }
                if (pageTable.Count > 0)
                {
                    OutputScreenTable(gpx, pageTable);
                }

                gpx.OutputCommonFile("NaN", "svg");

                // フォルダー情報出力
                FileInfo fileInfo = new FileInfo(Path.Combine(gpx.ScriptsDir.FullName, "folder.js"));
                // OpenWrite does not truncate; WebGpX has made the folder anew, so no older
                // folder.js is there.
                using (StreamWriter sw = new StreamWriter(fileInfo.OpenWrite()))
                {
                    var textTables = ((RGPBase)folder).Flatten((e) => e.Children.Values)
                                    .Where((o) => o is RGPTextList)
                                    .Cast<RGPTextList>()
                                    .ToArray()
                                    .Where((c) => c.EnableTextTable)
                                    .Select((c) => c.TableNo)
                                    .Distinct().ToArray();
                    // テキストテーブル作成用情報取得
                    Dictionary<int, string> textTable = new Dictionary<int, string>();
                    for (int i = 0; i < 1; i++) // テキストテーブル0のみ対応 テキストリスト無効時も0で入っているため固定
                    {
                        List<string> list = new List<string>();
                        // Each entry becomes "key: 'value'", and the entries are joined with a
                        // comma, a newline and eight spaces; for example entries 1→Run and 2→Stop
                        // give 1: 'Run', then 2: 'Stop' on the next line.
                        var table = ws.GetTextList(0);
                        foreach (var content in table)
                        {
                            list.Add(string.Format("{0}: '{1}'", content.Key, content.Value));
                        }
                        textTable[0] = string.Format("{0}", string.Join("," + Environment.NewLine + "        ", list));
                    }

                    // ピクチャーテーブル作成用情報取得
                    var pictureTable = RGPWorkspace.PictureList();

                    // Writes four JavaScript object literals; doubled braces stand for literal
                    // braces in the interpolated string, and pageTable keys are 0-based screen
                    // positions, while the html file names use 1-based page numbers.
                    sw.Write(
$@"
//fFolder settings
var folder = {{
    name: '{gpx.GpXDir.Name}',
    interval: {folder.Interval},
    screenSync: '{folder.ScreenSync}',
    comment: '{folder.Comment}'
}};


// page table
// key:page Index / value:screen id
var pageTable = {{
    {string.Join(","  + Environment.NewLine + "    ", folder.Screens.Children.Values.Select( (s, i) => $"{i}: '{s.UID}'" ))}
}};


// text table
// key:テーブルNo / value:テキストリスト(key: no / value: テキスト)
var textTable = {{
    {string.Join(", " + Environment.NewLine + "    ", textTable.Select( p => $"{p.Key}: {{\r\n        {p.Value}\r\n    }}"))}
}};

// picture Table
var pictureTable = {{
    {string.Join(","   + Environment.NewLine + "    ", pictureTable.Select( p => $"{p.Key}: '{p.Value}'"))}
}};

");
                }

                string souceIconFn;
                // The RGP6 models get Fav6.ico; every other model gets Fav30.ico.
                if (ws.Project.Model == ModelEnum.RGP6_N || ws.Project.Model == ModelEnum.RGP6_G || ws.Project.Model == ModelEnum.RGP6_N2)
                {
                    souceIconFn = @"Fav6.ico";
                }
                else
                {
                    souceIconFn = @"Fav30.ico";
                }

                string target_ico_path = Path.Combine(gpx.GpXDir.FullName, @"images\favicon.ico");
                // The icon is looked up in the running application's base directory, not in the
                // workspace.
                var rosrcIcon = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"\" + souceIconFn);

                // Copying is skipped when the icon is missing next to the executable. CopyTo
                // does not overwrite; WebGpX has made the folder anew.
                if (rosrcIcon.Exists) rosrcIcon.CopyTo(target_ico_path);

                // The message text is filled in the browser from the English resource strings
                // loaded by the script that gpx.OutputJsFile returns; StreamWriter with only a
                // path writes UTF-8.
                using (var hw = new StreamWriter(Path.Combine(gpx.GpXDir.FullName, "html/notsupport.html")))
                {
                    hw.Write(
$@"<!DOCTYPE html>
<html>
    <head>
        <meta charset =""UTF-8"" >
        <meta http-equiv=""X-UA-Compatible"" content=""IE=edge"">
        <meta  name=""viewport"" content=""width=640"" >
        <title>RGP series browser error</title>
        <script type=""text/javascript"" src=""{gpx.OutputJsFile("reslang", null)}""></script>
    </head>
    <body>
        <header style=""background-color: rgb(0, 146, 73); color: white;"">
        <p style=""text-align: center"">RGP series browser error</p>
        </header>
        <section>
            <article>
                <p id=""content"" style=""margin-left: 6px;font-weight: 900; font-size: x-large;"">---</p>
            </article>
        </section>
        <footer style=""background-color: rgb(0, 146, 73); color: white;"">
            <p style=""text-align: center"">EXAMPLE CORPORATION</p>
        </footer>
        <script type=""text/javascript"">
        document.querySelector('#content').innerText=(new RGPRes('en')).strings.ERR_BROWSER_NOTSUPPORT;
        </script>
    </body>
</html>
    

");
                }
            }

            // コンテンツサイズチェック
            if (GetContentsSize(baseDir) > MAX_CONTENTS_SIZE)
            {
                // The resource string is formatted with the limit itself, not with the measured
                // size.
                errors.Add(string.Format(Properties.Resources.ERR_MAX_CONTENTS_SIZE, MAX_CONTENTS_SIZE));
            }

            return errors.ToArray();
        }

        /// <summary>
        /// 画像テキストテーブル出力
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="ws"></param>
        /// <param name="errors"></param>
        private static void OutPictureTable(string baseDir, RGPWorkspace ws, ref List<string> errors)
        {
            // Rebuilds baseDir/Table: files directly in Table, Table/images and Table/barcodes are
            // deleted while any subdirectories stay, then images and barcodes are written fresh,
            // so stale files from earlier builds do not survive.
            var prjPath = Path.Combine(baseDir, "Table");
            var prjImgPath = Path.Combine(prjPath, "images");
            var prjBcPath = Path.Combine(prjPath, "barcodes");

            // プロジェクト内テーブル出力先ディレクトリ確認
            if (Directory.Exists(prjImgPath))
            {
                foreach (var file in Directory.GetFiles(prjImgPath))
                {
                    File.Delete(file);
                }
            }
            else
            {
                Directory.CreateDirectory(prjImgPath);
            }
            if (Directory.Exists(prjBcPath))
            {
                foreach (var file in Directory.GetFiles(prjBcPath))
                {
                    File.Delete(file);
                }
            }
            else
            {
                Directory.CreateDirectory(prjBcPath);
            }
            if (Directory.Exists(prjPath))
            {
                foreach (var file in Directory.GetFiles(prjPath))
                {
                    File.Delete(file);
                }
            }
            else
            {
                Directory.CreateDirectory(prjImgPath);
                Directory.CreateDirectory(prjBcPath);
            }

            // Images are taken from the imgList folder under the loader's work path; if that
            // folder is missing, Table/images stays empty. CopyTo does not overwrite, which is why
            // the folder is emptied first.
            var imgListPath = new DirectoryInfo(Path.Combine(ws.Loader.WorkPath, "imgList"));
            if (imgListPath.Exists)
            {
                foreach (var file in imgListPath.GetFiles())
                {
                    file.CopyTo(Path.Combine(prjImgPath, file.Name));
                }
            }

            // バーコード画像出力
            for (int tno = 0; tno < 1024; tno++)
            {
                // Barcode files are named by table entry number, for example entry 12 becomes
                // bc12.png.
                var path = Path.Combine(prjBcPath, $"bc{tno}.png");
                // Only entries 0 through 1023 of text table 0 are turned into barcodes, and empty
                // strings are skipped.
                var text = RGPWorkspace.GetStringFromTable(0, tno);
                if (text.Length > 0)
                {
                    // When GetBCImage returns null, no file is written and no error is recorded; a
                    // returned image is disposed after saving.
                    var code = BarcodeHelper.GetBCImage(new Size(120, 120), Color.Black, Color.White, text, true);
                    if (code != null)
                    {
                        code.Save(path, ImageFormat.Png);
                    }
                    code?.Dispose();
                }
            }
        }

        private static void OutTableInfo(string baseDir, RGPWorkspace ws)
        {
            // Serializes the workspace's table information to baseDir/table.xml in UTF-8,
            // replacing any earlier file.
            var info = RGPWorkspace.Serialize(ws.GetTableInfo());
            if (!Directory.Exists(baseDir)) Directory.CreateDirectory(baseDir);
            using (var sw = new StreamWriter(Path.Combine(baseDir, "table.xml"), false, Encoding.UTF8))
            {
                sw.Write(info);
            }
        }

        /// <summary>
        /// プロジェクト情報出力
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="ws"></param>
        /// <param name="errors"></param>
        private static void OutProject(string baseDir, RGPWorkspace ws, ref List<string> errors)
        {
            // Writes the project-wide scan list into baseDir/Project after deleting the files
            // already there.
            var path = Path.Combine(baseDir, "Project");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            foreach (var file in Directory.GetFiles(path))
            {
                File.Delete(file);
            }

            // scanlist設定
            var entryCnt = ((ws.Project.EnableAutoReboot || ws.Project.EnableAutoShutdown) ? 1 : 0);
            // The second argument is where Build passes the folder's screen count; here it is 1
            // only when auto reboot or auto shutdown is enabled, and 0 otherwise.
            var scanlist = new CScanList(0, entryCnt, 7, ws.Project.IntervalDevice);

            // ドライバーチェック
            foreach (RGPDevice dev in ws.Project.Devices.Children.Values)
            {
                if (dev.Driver.DriverCode > 1 && !scanlist.SetSlaveType(dev.DriverNo, dev.Driver.DriverCode))
                {
                    errors.Add(string.Format("Can not regist driver: Slave={0}, Code={1:X}", dev.DriverNo, dev.Driver.DriverCode));
                }
            }

            // 登録済みデバイスと連動リスト作成
            var registedDic = new SortedList<int, List<SlvaveDevPair>>();
            var write_index = new List<SlvaveDevPair>();

            // 登録
            int registedIndex = 0;   //scan-list index
            // Project read addresses are registered on page 0, numbered from 0 in list order; no
            // write addresses are registered here.
            foreach (var address in ws.Project.GetReadAddresses())
            {
                address.Device.No = registedIndex++;
                address.ReadIndex = address.Device.No;
                if (!scanlist.RegisterDevice(0, address.ConnectDeviceNo, Mode.Input, address.Device))
                {
                    string infoString = string.Format("Can not regist device: {0}, No={1}, DeviceCode={2:X}, DeviceAddress={3}, BitPosition={4}, Class={5}", "Project", address.Device.No, address.Device.DeviceCode, address.Device.DeviceAddress, address.BitPosition, ws.Project.GetType().Name);
                    errors.Add(infoString);
                }
            }
            if (!scanlist.Create(path))
            {
                errors.Add(string.Format("Can not create scan list: {0}", path));
            }
        }

        /// <summary>
        /// プレビュー用出力
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="ws"></param>
        public static string PreviewBuild(string baseDir, RGPWorkspace ws, RGPScreen screen)
        {
            // Returns the screen's page path relative to baseDir, or an empty string when the
            // screen is not found among its folder's screens; errors are gathered but not
            // returned.
            if (!Directory.Exists(baseDir)) Directory.CreateDirectory(baseDir);
            var errors = new List<string>();

            // 画像・テキストテーブルの出力
            OutPictureTable(baseDir, ws, ref errors);

            // テキストリストの出力
            OutTableInfo(baseDir, ws);

            // The screen's grandparent must be an RGPFolder; otherwise the as-cast yields null and
            // the next line throws NullReferenceException.
            var folder = screen.Parent.Parent as RGPFolder;
            var subdir = folder.ToString();
            var path = Path.Combine(baseDir, subdir);
            var gpx = new WebGpX(path, baseDir);
            // サンプル画像、テーブル等を一時移動
            string tblpath = Path.Combine(path, @"Table");
            // Directory.Move fails if the destination exists, so an older Table inside the folder
            // is removed first.
            if (Directory.Exists(tblpath))
                RGPTools.DeleteDirRecursive(tblpath);
            // The table is moved, not copied, so baseDir/Table no longer exists afterwards until
            // OutPictureTable builds it again.
            Directory.Move(Path.Combine(baseDir, "Table"), tblpath);	//ワークに生成したテーブルをフォルダ内に移動

            // 画像テーブルTBLファイル作成
            try
            {
                var fpath = Path.Combine(path, @"css\pictbl.css");
                if (File.Exists(fpath)) File.Delete(fpath);
                using (var sw = new StreamWriter(fpath, false, Encoding.UTF8))
                {
                    foreach (var gpxPic in ws.GetTableInfo().Images)
                    {
                        sw.WriteLine(string.Format("[picno=\"{0}\"] {{ background-image: url(\"../Table/images/{1}\"); }}", gpxPic.Number, gpxPic.Name));
                    }
                }
            }
            catch
            {
            }

            // スクリーンテーブル作成用情報取得
            SortedList<int, string> pageTable = new SortedList<int, string>();
            int page = 1;
            string url = "";
            foreach (RGPScreen s in folder.Screens.Children.Values)
            {
                // Preview pages get empty expression and word dictionaries and no interlock list,
                // and no scan list is built for them.
                var page2 = new WebPage(gpx, folder, s, page, new SortedList<int, SortedList<string, string>>(), new SortedList<int, SortedList<int, string>>());
                page2.PreviewOutput();
                if (s == screen)
                {
                    // For example, page 2 with UID abc in a folder whose directory is named F
                    // gives F/html/page2_abc.html.
                    url = $"{gpx.GpXDir.Name}/html/{string.Format("page{0}_{1}.html", page, s.UID)}";
                }
                page++;
            }
            if (pageTable.Count > 0)
            {
                OutputScreenTable(gpx, pageTable);
            }

            gpx.OutputCommonFile("NaN", "svg");

            // フォルダー情報出力
            FileInfo fileInfo = new FileInfo(Path.Combine(gpx.ScriptsDir.FullName, "folder.js"));
            using (StreamWriter sw = new StreamWriter(fileInfo.OpenWrite()))
            {
                var textTables = ((RGPBase)folder).Flatten((e) => e.Children.Values)
                                    .Where((o) => o is RGPTextList)
                                    .Cast<RGPTextList>()
                                    .ToArray()
                                    .Where((c) => c.EnableTextTable)
                                    .Select((c) => c.TableNo)
                                    .Distinct().ToArray();
                // テキストテーブル作成用情報取得
                Dictionary<int, string> textTable = new Dictionary<int, string>();
                // Unlike Build, which writes only table 0, this writes every distinct table number
                // enabled by a text list anywhere under the folder; for example, lists numbered 2,
                // 2 and 5 give tables 2 and 5, and none gives an empty textTable.
                foreach (var tNo in textTables)
                {
                    List<string> list = new List<string>();
                    var table = ws.GetTextList(tNo);
                    foreach (var content in table)
                    {
                        list.Add(string.Format("{0}: '{1}'", content.Key, content.Value));
                    }
                    textTable[tNo] = string.Format("{0}", string.Join("," + Environment.NewLine + "        ", list));
                }

                // ピクチャーテーブル作成用情報取得
                var pictureTable = RGPWorkspace.PictureList();

                sw.Write(
$@"
// フォルダー設定
var folder = {{
    name: '{gpx.GpXDir.Name}',
    interval: {folder.Interval},
    screenSync: '{folder.ScreenSync}',
    comment: '{folder.Comment}'
}};


// ページテーブル
// key:ページIndex / value:スクリーンID
var pageTable = {{
    {string.Join("," + Environment.NewLine + "    ", folder.Screens.Children.Values.Select( (s, i) => $"{i}: '{s.UID}'" ))}
}};


// テキストテーブル
// key:テーブルNo / value:テキストリスト(key: no / value: テキスト)
var textTable = {{
    {string.Join(", " + Environment.NewLine + "    ", textTable.Select( p => $"{p.Key}: {{\r\n        {p.Value}\r\n    }}"))}
}};

// picture Table
var pictureTable = {{
    {string.Join("," + Environment.NewLine + "    ", pictureTable.Select(p => $"{p.Key}: '{p.Value}'"))}
}};

");
            }
            return url;
        }

        /// <summary>
        /// Recursively copies files and subdirectories, overwriting files of the same name; dst is
        /// created if needed, and src must exist or GetFiles throws.
        /// </summary>
        private static void CopyDirectory(string src, string dst)
        {
            Directory.CreateDirectory(dst);
            foreach (var file in Directory.GetFiles(src))
            {
                File.Copy(file, Path.Combine(dst, Path.GetFileName(file)), true);
            }
            foreach (var dir in Directory.GetDirectories(src))
            {
                CopyDirectory(dir, Path.Combine(dst, Path.GetFileName(dir)));
            }
        }

        private static void OutputScreenTable(WebGpX gpx, SortedList<int, string> pageTable)
        {
            // Writes one file name per line in ascending page order, because SortedList enumerates
            // by key; Encoding.ASCII turns any non-ASCII character into '?'.
            FileInfo fileInfo = new FileInfo(string.Format(@"{0}\screen.tbl", gpx.GpXDir));
            if (fileInfo.Exists) fileInfo.Delete();
            using (StreamWriter sw = new StreamWriter(fileInfo.FullName, false, Encoding.ASCII))
            {
                foreach (var page in pageTable.Values)
                {
                    sw.WriteLine(page);
                }
                sw.Flush();
            }
        }

        /// <summary>
        /// Sums the file lengths in bytes over the whole tree; the long total can exceed the
        /// two-billion limit without overflowing.
        /// </summary>
        private static long GetContentsSize(string path)
        {
            long total_size = 0;
            var dinfo = new DirectoryInfo(path);
            var finfos = dinfo.GetFiles();
            foreach (var fi in finfos)
            {
                total_size += fi.Length;
            }
            var dinfos = dinfo.GetDirectories();
            foreach (var di in dinfos)
            {
                total_size += GetContentsSize(di.FullName);
            }
            return total_size;
        }

        /// <summary>
        /// Returns each element as single-quoted text joined by ", ", or "" for a null or empty
        /// array; for example Disp "A", null, StringDisp "B" gives 'A', '', 'B'.
        /// </summary>
        public static string dispsText(object[] disps)
        {
            if (disps == null || disps.Length == 0) return "";

            var texts = new List<string>();
            for (int i = 0; i < disps.Length; i++)
            {
                // Disp is tested first, and any element that is neither Disp nor StringDisp, null
                // included, becomes an empty quoted string.
                if (disps[i] is Disp)
                {
                    texts.Add("'" + ((Disp)disps[i]).Text + "'");
                }
                else if (disps[i] is StringDisp)
                {
                    texts.Add("'" + ((StringDisp)disps[i]).Text + "'");
                }
                else
                {
                    texts.Add("''");
                }
            }
            return string.Join(", ", texts.ToArray());
        }

        /// <summary>
        /// Joins the image numbers of the displays in array order, for example images 4 and 7 give
        /// "4, 7"; there is no check for a null array, element or image.
        /// </summary>
        public static string dispsImg(Disp[] disps)
        {
            var imgs = new List<string>();
            for (int i = 0; i < disps.Length; i++)
            {
                imgs.Add(disps[i].Image.Number.ToString());
            }
            return string.Join(", ", imgs.ToArray());
        }

        public static string TimeTriggersString<T>(T[] values)
        {

            return "[]";
        }
    }
}
