/*
 * dialog.js: a small modal input dialog (styled by dialog.css).
 * rgpInputDialog(title, value, done): done(text) on OK, nothing on Cancel.
 */
function rgpInputDialog(title, value, done) {
    var res = (window.rgpRes || new RGPRes('en')).strings;
    var back = document.createElement('div');
    back.className = 'rgp-dialog-back';
    back.innerHTML = '<div class="rgp-dialog"><div class="rgp-dialog-title"></div>' +
        '<input class="rgp-dialog-input" type="text"><div class="rgp-dialog-msg"></div>' +
        '<div class="rgp-dialog-buttons"><button class="rgp-ok"></button><button class="rgp-cancel"></button></div></div>';
    back.querySelector('.rgp-dialog-title').textContent = title;
    var input = back.querySelector('.rgp-dialog-input');
    input.value = value;
    back.querySelector('.rgp-ok').textContent = res.TXT_OK;
    back.querySelector('.rgp-cancel').textContent = res.TXT_CANCEL;
    var close = function () { document.body.removeChild(back); };
    var ok = function () {
        var msg = done(input.value);
        if (msg) back.querySelector('.rgp-dialog-msg').textContent = msg;
        else close();
    };
    back.querySelector('.rgp-ok').onclick = ok;
    back.querySelector('.rgp-cancel').onclick = close;
    input.onkeydown = function (e) {
        if (e.keyCode === 13) ok();
        if (e.keyCode === 27) close();
    };
    document.body.appendChild(back);
    input.focus();
    input.select();
}
