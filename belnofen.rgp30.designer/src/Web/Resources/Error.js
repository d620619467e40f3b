/*
 * Error.js: the read/write error bars of #error-dialog-container. initErrors(lang) sets their
 * texts; showError(kind, on[, text]) shows ('read' or 'write') or hides one. A write error stays
 * until it is clicked.
 */
function initErrors(lang) {
    var res = new RGPRes(lang).strings;
    var set = function () {
        var r = document.getElementById('error-dialog-read');
        var w = document.getElementById('error-dialog-write');
        if (!r || !w) return false;
        r.setAttribute('data-text', res.ERR_READ);
        w.setAttribute('data-text', res.ERR_WRITE);
        w.onclick = function () { showError('write', false); };
        return true;
    };
    if (!set()) document.addEventListener('DOMContentLoaded', set);
}

function showError(kind, on, text) {
    var e = document.getElementById('error-dialog-' + kind);
    if (!e) return;
    if (text) e.setAttribute('data-text', text);
    if (getBrowserType() === 'MSIE') e.innerText = e.getAttribute('data-text');
    e.style.display = on ? 'block' : 'none';
}
