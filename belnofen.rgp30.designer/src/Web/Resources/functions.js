/*
 * functions.js: helpers the part scripts share.
 */

/* The value of a read index ({index, varname, type}) in the page's values: by index, else by
   variable name (expressions); undefined when there is none. */
function rgpValue(values, ri) {
    if (!values || !ri) return undefined;
    var v;
    if (ri.index >= 0) v = values[ri.index];
    if ((v === undefined || v === null) && ri.varname) v = values[ri.varname];
    return v === null ? undefined : v;
}

/* Sets a part's text: the data-text attribute the page CSS shows (content: attr(data-text)), and on
   Internet Explorer the .AF_RGP child div. */
function rgpSetText(elm, text) {
    elm.setAttribute('data-text', text);
    if (window.BWSR_TYPE === 'MSIE') {
        var af = elm.querySelector('.AF_RGP');
        if (af) af.innerText = text;
    }
}

/* The page file of a screen UID in this folder (folder.js pageTable: page index -> UID). */
function rgpPageUrl(uid) {
    for (var k in window.pageTable) {
        if (pageTable[k] === uid) return 'page' + (Number(k) + 1) + '_' + uid + '.html';
    }
    return '';
}

/* The page file of page number no (1-based). */
function rgpPageUrlByNo(no) {
    var uid = window.pageTable ? pageTable[no - 1] : undefined;
    return uid ? 'page' + no + '_' + uid + '.html' : '';
}

/* A short beep through the page's AudioContext. */
function rgpBeep() {
    var ctx = window.actx;
    if (!ctx) return;
    var o = ctx.createOscillator();
    o.frequency.value = 2000;
    o.connect(ctx.destination);
    o.start();
    o.stop(ctx.currentTime + 0.05);
}
