/*
 * RGPFrame.js: a frame part (an <iframe> in div #id<uid>), or the folder popup ('popup', #idpopup).
 * cfg: frameType (Inline shows its initial content from the start; Window, Dialog and Popup stay
 * hidden until opened), frameAction ('Device': the bit at readIndex opens it with src/uri and
 * closes it), screenChangeAction ('NavigateByURL' uses the uri, else the screen), and the initial
 * content screenChangeActionInit/srcInit/uriInit. open(screen, url, scale) and close() serve the
 * switch actions and triggers.
 */
function RGPFrame(uid, cfg) {
    this.uid = uid;
    this.cfg = cfg;
    this.value = undefined;
    this.elm = document.getElementById('id' + uid);
    this.iframe = this.elm ? this.elm.querySelector('iframe') : null;
    if (!this.elm) return;
    if (cfg.frameType === 'Inline') {
        this.init();
    } else {
        this.elm.style.display = 'none';
    }
}

RGPFrame.prototype.init = function () {
    var c = this.cfg;
    if (c.srcInit || c.uriInit) {
        this.open(c.screenChangeActionInit === 'NavigateByURL' ? '' : c.srcInit, c.uriInit);
    }
};

RGPFrame.prototype.open = function (screen, url, scale) {
    if (!this.iframe) return;
    var src = (screen && rgpPageUrl(screen)) || url || '';
    if (!src) return;
    if (scale) this.elm.setAttribute('data-disp-scale', scale);
    if (this.iframe.getAttribute('src') !== src) this.iframe.setAttribute('src', src);
    this.elm.style.display = 'block';
};

RGPFrame.prototype.close = function () {
    if (!this.elm) return;
    if (this.cfg.frameType === 'Inline') {
        this.init();
        return;
    }
    this.elm.style.display = 'none';
    if (this.iframe) this.iframe.removeAttribute('src');
};

RGPFrame.prototype.update = function (values) {
    var c = this.cfg;
    if (c.frameAction !== 'Device') return;
    var v = rgpValue(values, c.readIndex);
    if (v === undefined) return;
    v = Number(v) ? 1 : 0;
    if (v === this.value) return;
    this.value = v;
    if (v) this.open(c.screenChangeAction === 'NavigateByURL' ? '' : c.src, c.uri);
    else this.close();
};
