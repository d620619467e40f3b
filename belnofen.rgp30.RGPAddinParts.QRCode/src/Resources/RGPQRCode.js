/*
 * RGPQRCode: page-side object of the QRCode add-in part.
 * In Text and Number mode the QR image is fixed by the page's CSS. In Address mode the value read
 * at cfg.readIndex picks entry n of text table 0, whose QR image the build writes as
 * Table/barcodes/bc<n>.png; an empty entry shows no image.
 */
function RGPQRCode(uid, cfg) {
    this.uid = uid;
    this.cfg = cfg;
    this.readIndex = cfg.readIndex;
    this.elm = document.querySelector('#id' + uid);
    this.bc = this.elm ? this.elm.querySelector('.BC') : null;
    this.value = null;
}

RGPQRCode.prototype.setValue = function (v) {
    v = parseInt(v, 10);
    if (!this.bc || this.cfg.inputMode !== 'Address' || isNaN(v) || v === this.value) {
        return;
    }
    this.value = v;
    var table = window.textTable ? window.textTable[0] : null;
    if (v < 0 || (table && !table[v])) {
        this.bc.style.backgroundImage = 'none';
    } else {
        this.bc.style.backgroundImage = 'url("../Table/barcodes/bc' + v + '.png")';
    }
};

/* values: the page's read values, an array by read index or an object by index or variable name. */
RGPQRCode.prototype.update = function (values) {
    var ri = this.readIndex;
    if (!values || !ri || ri.index < 0) {
        return;
    }
    var v = values[ri.index];
    if (v === undefined && ri.varname) {
        v = values[ri.varname];
    }
    if (v !== undefined && v !== null) {
        this.setValue(v);
    }
};

window.RGPQRCode = RGPQRCode;
