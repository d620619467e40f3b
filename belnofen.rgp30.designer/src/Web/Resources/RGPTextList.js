/*
 * RGPTextList.js: a text list (WebPage OutputJsRGPTextList). The value at readIndex picks the text:
 * with enableTextTable entry <value> of folder.js textTable[tableNo], shown as data-text; else
 * display <value> of the part's own list, drawn by the page CSS for data-disp-state="<value>".
 */
function RGPTextList(uid, cfg) {
    this.uid = uid;
    this.cfg = cfg;
    this.elm = document.getElementById('id' + uid);
    if (!this.elm) return;
    if (cfg.enableTextTable) rgpSetText(this.elm, '');
    else this.show(0);
}

RGPTextList.prototype.show = function (n) {
    this.elm.setAttribute('data-disp-state', n);
    if (window.BWSR_TYPE === 'MSIE') rgpSetText(this.elm, this.cfg.textList[n] || '');
};

RGPTextList.prototype.update = function (values) {
    var c = this.cfg;
    var v = rgpValue(values, c.readIndex);
    if (!this.elm || v === undefined) return;
    v = Number(v);
    if (c.enableTextTable) {
        var table = window.textTable ? textTable[c.tableNo] : null;
        rgpSetText(this.elm, table && table[v] !== undefined ? String(table[v]) : '');
    } else if (v >= 0 && v < c.textListNum) {
        this.show(v);
    }
};
